using UnityEngine;

namespace Assets.scripts.views
{
    /// <summary>
    /// A wingman: its slot beside the plane and its glow.
    /// </summary>
    public class WingmanView : ObjectView
    {
        public int pos;
        public GameObject light;
        public bool isFollowMove;
    }
}
