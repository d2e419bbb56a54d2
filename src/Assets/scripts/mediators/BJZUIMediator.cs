using Assets.scripts.@global;
using Assets.scripts.model;
using Assets.scripts.views;
using UnityEngine;

namespace Assets.scripts.mediators
{
    /// <summary>
    /// Supply station between two strips. choosId 0 to 20 are the items, 21 is the take-off
    /// button. The game waits while it is open; leaving sends PLANE_GO.
    /// </summary>
    public class BJZUIMediator : GameBaseMediator
    {
        private int choosId = 0;
        private int joyWiat = 0;
        [Inject]
        public BJZUIView view { get; set; }

        public override void OnRegister()
        {
            GameBaseMediator.stop = true;
            view.msgPanel.GetComponent<UIPanel>().alpha = 0;
            showItem();
            showChoose();
        }

        public override void OnRemove()
        {
            GameBaseMediator.stop = false;
        }

        private void showItem()
        {
            SaveVO saveVO = iGamePorxy.saveVOs[iGamePorxy.saveId];
            view.moneyTxt.GetComponent<UILabel>().text = saveVO.money + "";
            for (int i = 0; i < view.itemArr.Length; i++)
            {
                view.itemArr[i].GetComponent<UILabel>().text = iGamePorxy.getLanguage()["ITM" + (i + 1)];
                view.xianArr[i].GetComponent<UILabel>().text = iGamePorxy.piceArr[i] + "";
                // 已购买的打勾
                view.ckArr[i].GetComponent<UISprite>().alpha = saveVO.itemArr[i] ? 1 : 0;
            }
        }

        private void showChoose()
        {
            for (int i = 0; i < view.btnArr.Length; i++)
            {
                view.btnArr[i].GetComponent<UISprite>().spriteName = i == choosId ? "kuang2" : "kuang1";
            }
            view.backBtn.GetComponent<UISprite>().spriteName = choosId == view.btnArr.Length ? "btn2" : "btn1";
        }

        /// <summary>
        /// Not stopped by GameBaseMediator.stop, which this panel sets itself.
        /// </summary>
        public override void Update()
        {
            if (Input.GetKeyDown(iGamePorxy.key_fire) || Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Space) ||
                Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton2) ||
                Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                if (choosId == view.btnArr.Length)
                {
                    leave();
                }
                else
                {
                    buy(choosId);
                }
            }
            // Key up, as MainRoot reads Escape: the pause panel stays shut while this one closes.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                leave();
            }
            float ver = Input.GetAxis("Vertical");
            if (ver == 0)
            {
                ver = Input.GetAxis("Vertical_360");
            }
            if (ver == 0)
            {
                joyWiat = 0;
            }
            joyWiat--;
            if (joyWiat > 0)
            {
                return;
            }
            if (ver > 0 && choosId > 0)
            {
                choosId--;
                showChoose();
                joyWiat = 20;
            }
            if (ver < 0 && choosId < view.btnArr.Length)
            {
                choosId++;
                showChoose();
                joyWiat = 20;
            }
        }

        /// <summary>
        /// Takes the price from the save's money, keeps the item on the save and lets the plane,
        /// its wingmen and the HUD show it. Without the money only the need text shows.
        /// </summary>
        private void buy(int id)
        {
            SaveVO saveVO = iGamePorxy.saveVOs[iGamePorxy.saveId];
            if (saveVO.itemArr[id])
            {
                return;
            }
            if (saveVO.money < iGamePorxy.piceArr[id])
            {
                view.msgTxt.GetComponent<UILabel>().text = iGamePorxy.getLanguage()["need"];
                view.msgPanel.GetComponent<UIPanel>().alpha = 1;
                return;
            }
            view.msgPanel.GetComponent<UIPanel>().alpha = 0;
            saveVO.money -= iGamePorxy.piceArr[id];
            saveVO.itemArr[id] = true;
            iGamePorxy.save(iGamePorxy.saveId);
            iGamePorxy.itemData();
            dispatcher.Dispatch(GlobalEvent.REINIT_PLANE_DATA);
            dispatcher.Dispatch(GlobalEvent.LEVEL_UP);
            dispatcher.Dispatch(GlobalEvent.CHANGE_MSG);
            showItem();
        }

        private void leave()
        {
            // The money and level reached so far are kept at each stop.
            iGamePorxy.save(iGamePorxy.saveId);
            GameObject.Destroy(view.gameObject);
            dispatcher.Dispatch(GlobalEvent.PLANE_GO);
        }
    }
}
