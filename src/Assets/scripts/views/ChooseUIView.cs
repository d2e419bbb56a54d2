/*
 * Holds picture and plane object arrays plus single UI object references for a view; no logic.
 */
using Assets.scripts.model;
using UnityEngine;
using strange.extensions.mediation.impl;
namespace Assets.scripts.views
{
    public class ChooseUIView : View
    {
        public GameObject[] picArr, planeArr;
        public GameObject choose, need, ok;
        public GameObject jsytxt, xhtxt;
    }
}
