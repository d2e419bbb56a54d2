using UnityEngine;
using strange.extensions.mediation.impl;
namespace Assets.scripts.views
{
    /// <summary>
    /// Holds the four title entries, their labels and the marker.
    /// </summary>
    public class StartUIView : View
    {
        public GameObject[] chooseArr, labelArr;
        public GameObject zz;
    }
}
