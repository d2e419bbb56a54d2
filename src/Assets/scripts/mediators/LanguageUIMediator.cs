/*
 * A language picker. Labels are filled with names from languageDic and the current language is
 * highlighted. Fire or confirm keys save the choice to PlayerPrefs and send REGAME_COMMAND, and
 * Escape reopens the start panel. Arrow and stick input move the highlight through columns of six,
 * with a repeat delay.
 */
using Assets.scripts.@global;
using Assets.scripts.views;
using strange.extensions.mediation.impl;
using UnityEngine;
namespace Assets.scripts.mediators
{
    public class LanguageUIMediator : GameBaseMediator
    {
        /// <summary>
        /// Zero-based index into labelArr; languageId is the same choice counted from 1.
        /// </summary>
        private int choosId = 0;
        /// <summary>
        /// Ticks left before a held direction can move the highlight again.
        /// </summary>
        private int joyWiat = 0;
        [Inject]
        public LanguageUIView view { get; set; }
        public override void OnRegister()
        {
            for (int i = 0, len = view.labelArr.Length; i < len; i++)
            {
                // languageDic keys start at 1, so label i shows entry i + 1.
                view.labelArr[i].GetComponent<UILabel>().text = iGamePorxy.languageDic[i + 1]["name"];
            }
            choosId = iGamePorxy.languageId - 1;
            showChoose();
        }
        public override void OnRemove()
        {

        }
        private void showChoose()
        {
            // The marker sits 40 units to the left of the chosen label.
            view.zz.transform.localPosition = new Vector3(view.labelArr[choosId].transform.localPosition.x - 40, view.labelArr[choosId].transform.localPosition.y, 0);
            for (int i = 0, len = view.labelArr.Length; i < len; i++)
            {
                // Every label is set to the unselected color first, then only the chosen one is
                // set to white.
                view.labelArr[i].GetComponent<UILabel>().color = new Color(0.46666667f, 0.9647059f, 1);
            }
            view.labelArr[choosId].GetComponent<UILabel>().color = new Color(1, 1, 1);
        }
        protected override void gameUpdate()
        {
            if (Input.GetKeyDown(iGamePorxy.key_fire) || Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Joystick1Button0))
            {
                iGamePorxy.languageId = choosId + 1;
                PlayerPrefs.SetInt("languageId", iGamePorxy.languageId);
                dispatcher.Dispatch(GlobalEvent.REGAME_COMMAND);
            }
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                CreatUI.getInstance().creatPanel("ui/start", "UI Root/Camera");
                GameObject.Destroy(view.gameObject);
            }

            // When the default axis reads zero, the "_360" axis is used instead, so either device
            // can steer.
            float ver = Input.GetAxis("Vertical");
            if (ver == 0)
            {
                ver = Input.GetAxis("Vertical_360");
            }
            float hor = Input.GetAxis("Horizontal");
            if (hor == 0)
            {
                hor = Input.GetAxis("Horizontal_360");
            }
            if (hor == 0 && ver == 0)
            {
                // Releasing every direction sets the delay to 0, and the decrement below makes it
                // -1, so the next press acts at once. Holding a direction repeats every 20 ticks.
                joyWiat = 0;
            }
            joyWiat--;
            if (joyWiat > 0)
            {
                return;
            }
            if (ver > 0)
            {
                if (choosId > 0)
                {
                    choosId--;
                    showChoose();
                    joyWiat = 20;
                }
            }
            if (ver < 0)
            {
                if (choosId < view.labelArr.Length - 1)
                {
                    choosId++;
                    showChoose();
                    joyWiat = 20;
                }
            }
            // Left and right step by 6, which treats the labels as columns of six. Vertical and
            // horizontal moves can both apply in one tick.
            if (hor < 0)
            {
                if (choosId - 6 >= 0)
                {
                    choosId -= 6;
                    showChoose();
                    joyWiat = 20;
                }
            }
            if (hor > 0)
            {
                // Index 5 goes right to 10 and returns early, skipping the general +6 that would
                // give 11.
                if (choosId == 5)
                {
                    choosId += 5;
                    showChoose();
                    joyWiat = 20;
                    return;
                }
                // The move happens only if the target exists. For example, with 8 labels, index 1
                // moves to 7 but index 2 stays put.
                if (choosId + 6 <= view.labelArr.Length - 1)
                {
                    choosId += 6;
                    showChoose();
                    joyWiat = 20;
                }
            }

        }
    }
}
