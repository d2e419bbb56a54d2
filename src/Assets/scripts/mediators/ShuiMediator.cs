/*
 * Animates a looping water strip of four sprites. Each frame they move down by the map proxy's
 * speed, any sprite past y -530 is moved above its neighbour, and the shared sprite name cycles
 * from shui1 to shui12.
 */
using Assets.scripts.model;
using Assets.scripts.views;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.scripts.mediators
{
    public class ShuiMediator : GameBaseMediator
    {
        [Inject]
        public ShuiView view { get; set; }
        [Inject]
        public IMapPorxy iMapPorxy { get; set; }

        protected override void init()
        {
        }

        public override void OnRemove()
        {
        }

        private int frame = 0;
        private int index = 1;

        protected override void gameUpdate()
        {
            frame++;
            // The name advances every 3 frames, so the 12 images loop every 36 frames.
            if (frame == 3)
            {
                frame = 0;
                index++;
                if (index > 12)
                {
                    index = 1;
                }
            }
            for (int i = 3; i >= 0 ; i--)
            {
                if (view.spriteArr[i].transform.localPosition.y <= -530)
                {
                    // Sprite i is stacked on sprite i + 1, with 3 wrapping to 0, so the four form
                    // a chain spaced by view.spriteHeight.
                    int preI = i + 1;
                    if (preI == 4)
                    {
                        preI = 0;
                    }
                    view.spriteArr[i].transform.localPosition = new Vector3(0, view.spriteArr[preI].transform.localPosition.y + view.spriteHeight, 0);
                }
                view.spriteArr[i].GetComponent<UISprite>().spriteName = "shui" + index;
                view.spriteArr[i].transform.localPosition -= new Vector3(0, iMapPorxy.speed, 0);
            }
        }
    }
}
