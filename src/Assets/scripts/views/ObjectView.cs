/*
 * Base for BombView, BulletView, CannonView and ItemView, sharing id, type, speed and hp, which
 * defaults to 1.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace Assets.scripts.views
{
    public class ObjectView : View
    {
        public int id;
        public int dropId;
        public int type;
        public int fraction;
        public float speed;
        public int hp=1;
        public bool isDeath;
        public GameObject[] gameObjectArr;
    }
}
