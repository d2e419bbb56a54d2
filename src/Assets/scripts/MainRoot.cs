/*
 * Boots the game as a StrangeIoC context view. Start delays startHandler by 0.1 seconds. When
 * GamePorxy.isDebug is true, that handler sets a 1280x720 display, reads four XML files into the
 * GamePorxy DLC flags and then creates MainContext; otherwise it shows a message with a quit
 * button. Update runs every frame: it toggles fullscreen on F5 and opens the exit panel on Escape
 * or joystick button 7 while inGame is set. isFullScreen is static state shared by startHandler
 * and Update.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;
using System.Xml;
using Assets.scripts.model;

namespace Assets.scripts
{
    /// <summary>
    /// 游戏入口
    /// </summary>
    public class MainRoot : ContextView
    {
        /// <summary>
        /// Start
        /// </summary>
        void Start()
        {
            // Invoke finds the method by its name string, so renaming startHandler breaks this
            // call without a compile error.
            Invoke("startHandler", 0.1f);
        }
        /// <summary>
        /// StartHandler
        /// </summary>
        void startHandler()
        {
            if (GamePorxy.isDebug)
            {
                if (isFullScreen)
                {
                    Cursor.visible = false;
                    Cursor.lockState = CursorLockMode.Locked;
                    Screen.SetResolution(1280, 720, true);
                }
                else
                {
                    Cursor.lockState = CursorLockMode.None;
                    Cursor.visible = true;
                    Screen.SetResolution(1280, 720, false);
                }
                // The flags are set before MainContext is built, so anything the context starts
                // can already read them. A missing file or a non-integer id throws here, and then
                // the context is never created.
                loadDLC1();
                loadDLC2();
                loadDLC3();
                loadDLC4();
                context = new MainContext(this);
            }
            else
            {
                msgTxt.transform.localPosition = new Vector3(0, 200, 0);
                okBtn.transform.localPosition = new Vector3(0, 0, 0);
                UIEventListener.Get(okBtn).onPress = okBtnOnPressHandler;
            }
        }
        private void loadDLC1()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load("fj1.xml");
            // Any add element whose id equals the fixed value sets the flag. The flag is never
            // cleared here, so duplicates and element order do not matter, and a file with no
            // match leaves the earlier value.
            XmlNodeList nodeListl = doc.DocumentElement.GetElementsByTagName("add");
            foreach (XmlElement xn in nodeListl)
            {
                if (int.Parse(xn.GetAttribute("id").ToString()) == 31000001)
                {
                    GamePorxy.isDLC1 = true;
                }
            }
        }
        /// <summary>
        /// Same scan as loadDLC1, reading fj2.xml into isDLC2; loadDLC3 and loadDLC4 repeat it with
        /// their own file, id and flag.
        /// </summary>
        private void loadDLC2()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load("fj2.xml");
            XmlNodeList nodeListl = doc.DocumentElement.GetElementsByTagName("add");
            foreach (XmlElement xn in nodeListl)
            {
                if (int.Parse(xn.GetAttribute("id").ToString()) == 31000101)
                {
                    GamePorxy.isDLC2 = true;
                }
            }
        }
        private void loadDLC3()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load("fj3.xml");
            XmlNodeList nodeListl = doc.DocumentElement.GetElementsByTagName("add");
            foreach (XmlElement xn in nodeListl)
            {
                if (int.Parse(xn.GetAttribute("id").ToString()) == 31000102)
                {
                    GamePorxy.isDLC3 = true;
                }
            }
        }
        private void loadDLC4()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load("fj4.xml");
            XmlNodeList nodeListl = doc.DocumentElement.GetElementsByTagName("add");
            foreach (XmlElement xn in nodeListl)
            {
                if (int.Parse(xn.GetAttribute("id").ToString()) == 31000202)
                {
                    GamePorxy.isDLC4 = true;
                }
            }
        }
        void okBtnOnPressHandler(GameObject btn, bool isDown)
        {
            // onPress reports both press and release, so isDown limits quitting to the press.
            if (isDown) Application.Quit();
        }
        /// <summary>
        /// GameObject
        /// </summary>
        public GameObject msgTxt, okBtn;
        /// <summary>
        /// isFullScreen
        /// </summary>
        private static bool isFullScreen = true;
        /// <summary>
        /// inGame
        /// </summary>
        public static bool inGame = false;
        /// <summary>
        /// Update
        /// </summary>
        void Update()
        {
            // isFullScreen starts true, so the first F5 after startup switches to windowed mode
            // with a free, visible cursor; the next press restores locked, hidden fullscreen.
            if (Input.GetKeyUp(KeyCode.F5))
            {
                if (isFullScreen)
                {
                    isFullScreen = false;
                    Cursor.lockState = CursorLockMode.None;
                    Cursor.visible = true;
                    Screen.SetResolution(1280, 720, false);
                }
                else
                {
                    isFullScreen = true;
                    Cursor.visible = false;
                    Cursor.lockState = CursorLockMode.Locked;
                    Screen.SetResolution(1280, 720, true);
                }
            }
            if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyDown(KeyCode.JoystickButton7))
            {
                // stop is set before the panel is created, so later presses fail this test and do
                // not open a second exit panel until something clears stop.
                if (!Assets.scripts.mediators.GameBaseMediator.stop && inGame)
                {
                    Assets.scripts.mediators.GameBaseMediator.stop = true;
                    CreatUI.getInstance().creatPanel("ui/exit", "UI Root/Camera");
                }
            }
        }
    }
}
