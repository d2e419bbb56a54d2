/*
 * Runs the start menu. Registration marks the game as not in progress, highlights the first entry
 * and creates a panel from "sounds/start" under "UI Root/Camera". On each gameUpdate call, a
 * confirm key opens the panel for the highlighted entry and destroys this view, or quits on the
 * last entry. Vertical input moves the highlight, with a frame countdown so a held stick steps
 * slowly instead of racing through the entries. showChoose redraws every entry from choosId, so
 * any change to choosId must be followed by it.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.injector.api;
using Assets.scripts.views;
using strange.extensions.dispatcher.eventdispatcher.impl;

namespace Assets.scripts.mediators
{
    public class StartUIMediator : GameBaseMediator
    {
        [Inject]
        public StartUIView view { get; set; }
        /// <summary>
        /// Index of the highlighted entry, starting at 0; gameUpdate keeps it between 0 and
        /// chooseArr.Length - 1.
        /// </summary>
        private int choosId;
        /// <summary>
        /// Number of gameUpdate calls left before a held stick may move the highlight again; it is
        /// reset to 0 whenever the axis is released.
        /// </summary>
        private int joyWiat;

        public override void OnRegister()
        {
            MainRoot.inGame = false;
            // Called before any input so that entry 0 is already drawn as selected when the menu
            // appears.
            showChoose();
            CreatUI.getInstance().creatPanel("sounds/start", "UI Root/Camera");
        }
        public override void OnRemove()
        {

        }
        protected override void gameUpdate()
        {

            // Accepts the configured fire key as well as fixed keyboard and joystick buttons, and
            // is checked before the repeat countdown, so confirming is never delayed by it.
            if (Input.GetKeyDown(iGamePorxy.key_fire) || Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Space)
                || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton2) || Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                switch (choosId)
                {
                    case 0:
                        CreatUI.getInstance().creatPanel("ui/savePanel", "UI Root/Camera");
                        UnityEngine.Object.Destroy(view.gameObject);
                        break;
                    case 1:
                        CreatUI.getInstance().creatPanel("ui/opitons", "UI Root/Camera");
                        UnityEngine.Object.Destroy(view.gameObject);
                        break;
                    case 2:
                        CreatUI.getInstance().creatPanel("ui/language", "UI Root/Camera");
                        UnityEngine.Object.Destroy(view.gameObject);
                        break;
                    // Quitting leaves the view in place, unlike the other three choices.
                    case 3:
                        Application.Quit();
                        break;
                }
            }

            // Falls back to the "Vertical_360" axis only when the "Vertical" axis reads exactly
            // zero, so either input device can drive the menu.
            float ver = Input.GetAxisRaw("Vertical");
            if (ver == 0.0f)
            {
                ver = Input.GetAxisRaw("Vertical_360");
            }
            // Releasing the stick clears the countdown, so the next push moves at once instead of
            // waiting.
            if (ver == 0.0f)
            {
                joyWiat = 0;
            }
            // Decrements even when idle, so joyWiat goes negative at rest, which still lets the
            // next move through. After a move sets it to 20, calls return until it counts down to
            // 0, so a held stick repeats on every 20th call.
            joyWiat--;
            if (joyWiat > 0)
            {
                return;
            }
            // A positive axis value moves toward index 0. The selection stops at the ends and does
            // not wrap.
            if (ver > 0.0f)
            {
                if (choosId > 0)
                {
                    choosId--;
                    showChoose();
                    joyWiat = 20;
                }
            }
            else if (ver < 0.0f)
            {
                // The lower bound comes from chooseArr.Length, but showChoose only handles indices
                // 0 to 3. Any index above 3 would change nothing on screen.
                if (choosId < view.chooseArr.Length - 1)
                {
                    choosId++;
                    showChoose();
                    joyWiat = 20;
                }
            }
        }
        /// <summary>
        /// Marks the entry at choosId with the "start3" sprite and a brighter label color, sets the
        /// other three to "start2" and the plain color, and moves zz to that entry's height. It
        /// expects at least four items in both chooseArr and labelArr.
        /// </summary>
        private void showChoose()
        {
            switch (choosId)
            {
                case 0:
                    view.chooseArr[0].GetComponent<UISprite>().spriteName = "start3";
                    view.chooseArr[1].GetComponent<UISprite>().spriteName = "start2";
                    view.chooseArr[2].GetComponent<UISprite>().spriteName = "start2";
                    view.chooseArr[3].GetComponent<UISprite>().spriteName = "start2";
                    // Keeps zz's own x and sets z to 0, taking only the y of the chosen entry.
                    view.zz.transform.localPosition = new Vector3(view.zz.transform.localPosition.x, view.chooseArr[0].transform.localPosition.y, 0);
                    view.labelArr[0].GetComponent<UILabel>().color = new Color(0.79607844f, 0.99607843f, 1.000f);
                    view.labelArr[1].GetComponent<UILabel>().color = new Color(0.5294118f, 0.9764706f, 1.000f);
                    view.labelArr[2].GetComponent<UILabel>().color = new Color(0.5294118f, 0.9764706f, 1.000f);
                    view.labelArr[3].GetComponent<UILabel>().color = new Color(0.5294118f, 0.9764706f, 1.000f);
                    break;
                case 1:
                    view.chooseArr[0].GetComponent<UISprite>().spriteName = "start2";
                    view.chooseArr[1].GetComponent<UISprite>().spriteName = "start3";
                    view.chooseArr[2].GetComponent<UISprite>().spriteName = "start2";
                    view.chooseArr[3].GetComponent<UISprite>().spriteName = "start2";
                    view.zz.transform.localPosition = new Vector3(view.zz.transform.localPosition.x, view.chooseArr[1].transform.localPosition.y, 0);
                    view.labelArr[0].GetComponent<UILabel>().color = new Color(0.5294118f, 0.9764706f, 1.000f);
                    view.labelArr[1].GetComponent<UILabel>().color = new Color(0.79607844f, 0.99607843f, 1.000f);
                    view.labelArr[2].GetComponent<UILabel>().color = new Color(0.5294118f, 0.9764706f, 1.000f);
                    view.labelArr[3].GetComponent<UILabel>().color = new Color(0.5294118f, 0.9764706f, 1.000f);
                    break;
                case 2:
                    view.chooseArr[0].GetComponent<UISprite>().spriteName = "start2";
                    view.chooseArr[1].GetComponent<UISprite>().spriteName = "start2";
                    view.chooseArr[2].GetComponent<UISprite>().spriteName = "start3";
                    view.chooseArr[3].GetComponent<UISprite>().spriteName = "start2";
                    view.zz.transform.localPosition = new Vector3(view.zz.transform.localPosition.x, view.chooseArr[2].transform.localPosition.y, 0);
                    view.labelArr[0].GetComponent<UILabel>().color = new Color(0.5294118f, 0.9764706f, 1.000f);
                    view.labelArr[1].GetComponent<UILabel>().color = new Color(0.5294118f, 0.9764706f, 1.000f);
                    view.labelArr[2].GetComponent<UILabel>().color = new Color(0.79607844f, 0.99607843f, 1.000f);
                    view.labelArr[3].GetComponent<UILabel>().color = new Color(0.5294118f, 0.9764706f, 1.000f);
                    break;
                case 3:
                    view.chooseArr[0].GetComponent<UISprite>().spriteName = "start2";
                    view.chooseArr[1].GetComponent<UISprite>().spriteName = "start2";
                    view.chooseArr[2].GetComponent<UISprite>().spriteName = "start2";
                    view.chooseArr[3].GetComponent<UISprite>().spriteName = "start3";
                    view.zz.transform.localPosition = new Vector3(view.zz.transform.localPosition.x, view.chooseArr[3].transform.localPosition.y, 0);
                    view.labelArr[0].GetComponent<UILabel>().color = new Color(0.5294118f, 0.9764706f, 1.000f);
                    view.labelArr[1].GetComponent<UILabel>().color = new Color(0.5294118f, 0.9764706f, 1.000f);
                    view.labelArr[2].GetComponent<UILabel>().color = new Color(0.5294118f, 0.9764706f, 1.000f);
                    view.labelArr[3].GetComponent<UILabel>().color = new Color(0.79607844f, 0.99607843f, 1.000f);
                    break;
            }
        }
    }
}
