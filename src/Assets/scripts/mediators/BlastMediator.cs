/*
 * Holds a blast until its view's go flag is set, then plays its clip names through movieClip and
 * destroys the object when they end.
 */
using System.Collections.Generic;
using Assets.scripts.views;
using UnityEngine;

namespace Assets.scripts.mediators
{
    /// <summary>
    /// Plays the blast's clips once go is set, then removes it.
    /// </summary>
    public class BlastMediator : GameBaseMediator
    {
        [Inject]
        public BlastView view { get; set; }

        private bool isPlay;

        protected override void gameUpdate()
        {
            if (view.go && !isPlay)
            {
                // Stops the clips from starting again on later frames while go stays true.
                isPlay = true;
                movieClip(view.gameObject, new List<string>(view.clipNameArr), 4, null, blastOverHandler);
            }
        }

        private void blastOverHandler(GameObject obj)
        {
            GameObject.Destroy(view.gameObject);
        }
    }
}
