/*
 * Adds clip names, hurt and childType to the ObjectView fields; no logic.
 */
using System;
using UnityEngine;

namespace Assets.scripts.views
{
    public class BombView: ObjectView
    {
        public String[] clipNameArr;
        public int hurt;
        public int childType;
    }
}
