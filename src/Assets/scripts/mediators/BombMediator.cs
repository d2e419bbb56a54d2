using System.Collections.Generic;
using Assets.scripts.@global;
using Assets.scripts.views;
using UnityEngine;

namespace Assets.scripts.mediators
{
    /// <summary>
    /// The player's bomb: plays its clips, hurts every enemy on the screen twice a second, and
    /// after hdTime lets the plane be hit and bomb again.
    /// </summary>
    public class BombMediator : GameBaseMediator
    {
        [Inject]
        public BombView view { get; set; }

        private int hurtTime;

        protected override void init()
        {
            view.GetComponent<UISprite>().depth = 12;
            movieClip(view.gameObject, new List<string>(view.clipNameArr), 5, null, null, -1);
            invoke(bombOverHandler, iGamePorxy.hdTime);
        }

        protected override void gameUpdate()
        {
            hurtTime--;
            if (hurtTime <= 0)
            {
                hurtTime = 30;
                dispatcher.Dispatch(GlobalEvent.BOMB_HURT, view.hurt);
            }
        }

        private void bombOverHandler(GameObject obj)
        {
            iGamePorxy.isBomb = false;
            GameObject.Destroy(view.gameObject);
        }
    }
}
