/*
 * Runs the save-slot screen as a small state machine held in type. 0 is the slot list, 1 a confirm
 * screen with OK, back and delete buttons, and 2 a yes/no delete prompt. Update reads keyboard or
 * joystick input each frame, moves choosId within 0 to max and passes confirms to chooseOK, which
 * switches screens or writes to the save slots on iGamePorxy. showPanel switches the visible panel
 * and resets the cursor, and showChoose redraws the highlight. Choosing OK starts a fade of the
 * hei panel, after which the game panel is created and this view destroyed.
 */
using System;
using Assets.scripts.model;
using Assets.scripts.views;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.scripts.mediators
{
    public class SaveUIMediator : GameBaseMediator
    {
        /// <summary>
        /// Cursor position, from 0 up to max for the current screen. showPanel resets it to 0.
        /// </summary>
        private int choosId=0;
        //0存档页面  1是否存档页面 2删除存档
        private int type=0;
        /// <summary>
        /// Highest cursor index: 3 on the slot list, 2 on the confirm screen and 1 on the delete
        /// prompt.
        /// </summary>
        private int max = 3;
        /// <summary>
        /// Input repeat delay in frames, counted down in Update.
        /// </summary>
        private int joyWiat = 0;
        /// <summary>
        /// Once true, Update only runs the fade and ignores input.
        /// </summary>
        private bool isOver = false;
        [Inject]
        public SaveUIView view { get; set; }
        [Inject]
        public IMapPorxy iMapPorxy { get; set; }

        public override void OnRegister()
        {
            // hei starts fully transparent and is faded in only after OK is chosen.
            view.hei.GetComponent<UIPanel>().alpha = 0;
            showPanel();
        }
        public override void OnRemove()
        {
        }

        private void showSaveMsg()
        {
            // Empty slots show only the no-save label. Filled slots hide it and show time, money
            // and completion from the proxy's SaveVO.
            for (int i = 0; i < GamePorxy.saveNum; i++)
            {
                if (iGamePorxy.saveVOs[i] == null)
                {
                    view.noSaveArr[i].GetComponent<UILabel>().alpha = 1;
                    view.timeArr[i].GetComponent<UILabel>().alpha = 0;
                    view.moneyArr[i].GetComponent<UILabel>().alpha = 0;
                    view.completeArr[i].GetComponent<UILabel>().alpha = 0;
                    view.moneySpriteArr[i].GetComponent<UISprite>().alpha = 0;
                }
                else
                {
                    view.noSaveArr[i].GetComponent<UILabel>().alpha = 0;
                    view.timeArr[i].GetComponent<UILabel>().alpha = 1;
                    view.moneyArr[i].GetComponent<UILabel>().alpha = 1;
                    view.completeArr[i].GetComponent<UILabel>().alpha = 1;
                    view.timeArr[i].GetComponent<UILabel>().text = iGamePorxy.saveVOs[i].time;
                    view.moneyArr[i].GetComponent<UILabel>().text = iGamePorxy.saveVOs[i].money + "";
                    // Progress is mapId * 4 percent, so the last level, mapId 24, reads 96%.
                    view.completeArr[i].GetComponent<UILabel>().text = iGamePorxy.saveVOs[i].mapId * 4 + "%";
                    view.moneySpriteArr[i].GetComponent<UISprite>().alpha = 1;
                }
            }
        }

        private void showPanel()
        {
            switch (type)
            {
                case 0:
                    view.changePanel.GetComponent<UIPanel>().alpha = 1;
                    view.okPanel.GetComponent<UIPanel>().alpha = 0;
                    view.deletePanel.GetComponent<UIPanel>().alpha = 0;
                    max = 3;
                    showSaveMsg();
                    break;
                case 1:
                    view.changePanel.GetComponent<UIPanel>().alpha = 0;
                    view.okPanel.GetComponent<UIPanel>().alpha = 1;
                    view.deletePanel.GetComponent<UIPanel>().alpha = 0;
                    max = 2;
                    break;
                case 2:
                    view.changePanel.GetComponent<UIPanel>().alpha = 0;
                    view.okPanel.GetComponent<UIPanel>().alpha = 0;
                    view.deletePanel.GetComponent<UIPanel>().alpha = 1;
                    max = 1;
                    break;
            }
            // Every screen change puts the cursor back on the first item.
            choosId = 0;
            showChoose();
        }

        public override void Update()
        {
            if (isOver)
            {
                // Alpha rises by 2 per second, so the fade takes about half a second before the
                // game panel is created. The return keeps input out during the fade.
                view.hei.GetComponent<UIPanel>().alpha += Time.deltaTime*2;
                if (view.hei.GetComponent<UIPanel>().alpha >= 1)
                {
                    iGamePorxy.myPanel = CreatUI.getInstance().creatPanel("ui/myPanel1", "UI Root/Camera");
                    GameObject.Destroy(view.gameObject);
                    
                }
                return;
            }
            if (Input.GetKeyDown(iGamePorxy.key_fire) || Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Space) ||
                Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton2) ||
                Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                chooseOK();
            }
            float ver = 0f;
            if (type != 2)
            {
                // Vertical input moves the cursor on the list and confirm screens, and horizontal
                // input on the delete prompt. Each falls back to its _360 axis when the first axis
                // reads 0.
                ver = Input.GetAxis("Vertical");
                if (ver == 0)
                {
                    ver = Input.GetAxis("Vertical_360");
                }
            }
            
            float hor = 0f;
            if (type == 2)
            {
                hor = Input.GetAxis("Horizontal");
                if (hor == 0)
                {
                    hor = Input.GetAxis("Horizontal_360");
                }
            }
           
            // Debounce. With no input joyWiat is reset and then drops to -1, so a fresh press acts
            // at once. After a move it is set to 20, so a held direction moves again only after 20
            // more frames, when the count falls back to 0.
            if (hor == 0 && ver == 0)
            {
                joyWiat = 0;
            }
            joyWiat--;
            if (joyWiat > 0)
            {
                return;
            }
            // Up or left moves the cursor back, down or right moves it forward, clamped to 0 and
            // max without wrapping.
            if (ver > 0 || hor<0)
            {
                if (choosId > 0)
                {
                    choosId--;
                    showChoose();
                    joyWiat = 20;
                }
                
            }
            if (ver < 0 || hor > 0)
            {
                if (choosId < max)
                {
                    choosId++;
                    showChoose();
                    joyWiat = 20;
                }
            }
        }

        private void chooseOK()
        {
            if (type == 0)
            {
                // The chosen slot is kept on the proxy for the confirm and delete screens.
                iGamePorxy.saveId = choosId;
                //0存档页面  1是否存档页面 2删除存档
                type = 1;
                showPanel();
            }
            else if (type == 1)
            {
                switch (choosId)
                {
                    case 0:
                        // An empty slot gets a new SaveVO stamped with the current time as
                        // hour:minute:second year/month/day without zero padding, and is saved at
                        // once. An existing slot is left as is. In both cases itemData runs and
                        // the fade to the game starts.
                        if (iGamePorxy.saveVOs[iGamePorxy.saveId] == null)
                        {
                            iGamePorxy.saveVOs[iGamePorxy.saveId] = new SaveVO();
                            int hour = DateTime.Now.Hour;
                            int minute = DateTime.Now.Minute;
                            int second = DateTime.Now.Second;
                            int year = DateTime.Now.Year;
                            int month = DateTime.Now.Month;
                            int day = DateTime.Now.Day;
                            iGamePorxy.saveVOs[iGamePorxy.saveId].time = hour + ":" + minute + ":" + second + " " +
                                                                         year + "/" + month + "/" + day;
                            iGamePorxy.save(iGamePorxy.saveId);
                        }
                        iGamePorxy.itemData();
                        isOver = true;
                        break;
                    case 1:
                        type = 0;
                        showPanel();
                        break;
                    case 2:
                        type = 2;
                        showPanel();
                        break;
                }
            }
            else if (type == 2)
            {
                switch (choosId)
                {
                    case 0:
                        // Returning to type 0 makes showPanel call showSaveMsg, so the list is
                        // redrawn from the proxy after the delete.
                        iGamePorxy.deleteSave(iGamePorxy.saveId);
                        type = 0;
                        showPanel();
                        break;
                    case 1:
                        type = 1;
                        showPanel();
                        break;
                }
            }
        }

        private void showChoose()
        {
            if (type == 0)
            {
                // Every frame is reset to kuang1 first so that only the selected slot shows
                // kuang2. choosId must stay below itemSpriteArr.Length.
                int spriteNum = view.itemSpriteArr.Length;
                for (int i = 0; i < spriteNum; i++)
                {
                    view.itemSpriteArr[i].GetComponent<UISprite>().spriteName = "kuang1";
                }
                view.itemSpriteArr[choosId].GetComponent<UISprite>().spriteName = "kuang2";
            }
            else if (type == 1)
            {
                // btn2 marks the selected button and btn1 the others.
                switch (choosId)
                {
                    case 0:
                        view.okBtn.GetComponent<UISprite>().spriteName = "btn2";
                        view.backBtn.GetComponent<UISprite>().spriteName = "btn1";
                        view.deleteBtn.GetComponent<UISprite>().spriteName = "btn1";
                        break;
                    case 1:
                        view.okBtn.GetComponent<UISprite>().spriteName = "btn1";
                        view.backBtn.GetComponent<UISprite>().spriteName = "btn2";
                        view.deleteBtn.GetComponent<UISprite>().spriteName = "btn1";
                        break;
                    case 2:
                        view.okBtn.GetComponent<UISprite>().spriteName = "btn1";
                        view.backBtn.GetComponent<UISprite>().spriteName = "btn1";
                        view.deleteBtn.GetComponent<UISprite>().spriteName = "btn2";
                        break;
                }
            }
            else if (type == 2)
            {
                switch (choosId)
                {
                    case 0:
                        view.yBtn.GetComponent<UISprite>().spriteName = "btn2";
                        view.nBtn.GetComponent<UISprite>().spriteName = "btn1";
                        break;
                    case 1:
                        view.yBtn.GetComponent<UISprite>().spriteName = "btn1";
                        view.nBtn.GetComponent<UISprite>().spriteName = "btn2";
                        break;
                }
            }
        }
    }
}
