/*
 * Holds map sprite references and an object array; spriteHeight defaults to 1000 and the int type
 * fields to zero.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace Assets.scripts.views
{
    public class MapView : View
    {
        public int spriteHeight = 1000;
        public int type;
        public int childType;
        public GameObject sprite, moveSprite, moveEnemySprite;
        public GameObject[] gameObjectArr;
    }
}
