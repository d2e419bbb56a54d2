/*
 * Holds an array of label objects and a zz object; no logic.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
namespace Assets.scripts.views
{
    public class LanguageUIView: View
    {
        public GameObject[] labelArr;
        public GameObject zz;
    }
}
