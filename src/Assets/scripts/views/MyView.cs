using UnityEngine;

namespace Assets.scripts.views
{
    /// <summary>
    /// The player's plane; no death sound is set by default.
    /// </summary>
    public class MyView : ObjectView
    {
        public GameObject addplane;
        public string deathEffMusic = "";
    }
}
