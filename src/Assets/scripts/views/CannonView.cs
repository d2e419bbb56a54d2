/*
 * Extends ObjectView; isFire starts true, and EnemyView inherits all these fields.
 */
using UnityEngine;

namespace Assets.scripts.views
{
    public class CannonView : ObjectView
    {
        public int bulletId;
        public int childType;
        public bool isTurn;
        public bool isFire = true;
        public string deathEffMusic = "";
    }
}
