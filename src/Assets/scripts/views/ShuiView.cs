using UnityEngine;
using strange.extensions.mediation.impl;

namespace Assets.scripts.views
{
    /// <summary>
    /// Four water sprites stacked spriteHeight apart.
    /// </summary>
    public class ShuiView : View
    {
        public GameObject[] spriteArr;
        public int spriteHeight;
    }
}
