/*
 * Extends ObjectView with bullet data; hurt defaults to 1 and the other fields to zero, false or
 * null.
 */
using UnityEngine;

namespace Assets.scripts.views
{
    public class BulletView: ObjectView
    {
        public int hurt = 1;
        public int childType;
        public float spread;
        public bool go;
        public float addSpeed;
        public GameObject obj;
        public bool isChuang;
        public int baoType;
    }
}
