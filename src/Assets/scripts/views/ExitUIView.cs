/*
 * Holds goon, exit and zz objects and their labels; no logic.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
namespace Assets.scripts.views
{
    public class ExitUIView : View
    {
        public GameObject goon, exit, zz;
        public GameObject goonLabel, exitLabel;
    }
}
