/*
 * Closes the options screen on any confirm or back key, rebuilding the start panel under the UI
 * camera and destroying its own view.
 */
using Assets.scripts.views;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.scripts.mediators
{
    public class OpitonsUIMediator : GameBaseMediator
    {
        [Inject]
        public OpitonsUIView view { get; set; }

        public override void OnRegister()
        {
            
        }

        public override void OnRemove()
        {
        }

        private void okBtnClickHandler(GameObject btn, bool isDown)
        {
            if (isDown)
            {
                CreatUI.getInstance().creatPanel("ui/start", "UI Root/Camera");
                GameObject.Destroy(view.gameObject);
            }
        }

        protected override void gameUpdate()
        {
            // Besides the configurable fire key, Z, Space, Return, Escape and two joystick buttons
            // all close the screen on the frame they go down.
            if (Input.GetKeyDown(iGamePorxy.key_fire) || Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) ||
                Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.JoystickButton2) || Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                CreatUI.getInstance().creatPanel("ui/start", "UI Root/Camera");
                GameObject.Destroy(view.gameObject);
            }
        }

    }
}
