/*
 * Holds scene object references for a panel view as public fields Unity serializes for the
 * Inspector; it has no logic.
 */
using Assets.scripts.model;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace Assets.scripts.views
{
    public class BJZUIView : View
    {
        public GameObject btnPanel, shopPanel, msgPanel;
        public GameObject[] btnArr, itemArr, xianArr, ckArr;
        public GameObject backBtn, msgTxt, moneyTxt;
        public GameObject dlc;
    }
}
