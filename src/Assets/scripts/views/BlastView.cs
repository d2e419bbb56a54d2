/*
 * Holds a parent Transform, clip name strings and a go flag; no logic.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace Assets.scripts.views
{
    public class BlastView : View
    {
        public Transform parent;
        public String[] clipNameArr;
        public bool go;
    }
}
