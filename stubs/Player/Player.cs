// Stand-in for the Unity player: it builds the game's scenes, runs frames in real time (60 a
// second) and takes the commands of a person at the keyboard, one a line.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;
using Assets.scripts;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace UnityPlayer
{
    public class Player
    {
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private double nextFrame;

        /// <summary>
        /// Starts the game as a new run would: scene "1" with UI Root, its Camera and MainRoot.
        /// </summary>
        public void Boot()
        {
            EngineLoop.Reset();
            EngineLoop.RegisterScene("1", BuildScene1);
            // Scene 2 builds nothing here, whereas a Unity scene load would create the objects
            // saved in that scene.
            EngineLoop.RegisterScene("2", () => { });
            EngineLoop.StartScene("1");
        }

        private static void BuildScene1()
        {
            GameObject uiRoot = new GameObject("UI Root");
            // NGUI's UIRoot scales the UI so that the screen's 720 pixels span 2 world units.
            uiRoot.transform.localScale = new Vector3(2f / 720, 2f / 720, 2f / 720);
            GameObject camera = new GameObject("Camera");
            camera.transform.parent = uiRoot.transform;
            camera.transform.localScale = new Vector3(1, 1, 1);
            camera.AddComponent<UICamera>();
            GameObject main = new GameObject("MainRoot");
            GameObject msgTxt = new GameObject("msgTxt");
            msgTxt.transform.parent = main.transform;
            msgTxt.AddComponent<UILabel>();
            GameObject okBtn = new GameObject("okBtn");
            okBtn.transform.parent = main.transform;
            okBtn.AddComponent<UISprite>();
            MainRoot root = main.AddComponent<MainRoot>();
            root.msgTxt = msgTxt;
            root.okBtn = okBtn;
        }

        /// <summary>
        /// One frame, then a wait until its 1/60 s is over.
        /// </summary>
        public void Frame()
        {
            EngineLoop.Step();
            nextFrame = Math.Max(nextFrame + 1000.0 / 60, clock.ElapsedMilliseconds - 100);
            double wait = nextFrame - clock.ElapsedMilliseconds;
            if (wait >= 1) Thread.Sleep((int)wait);
        }

        public void Frames(int n)
        {
            for (int i = 0; i < n && !Application.isQuitting; i++) Frame();
        }

        /// <summary>
        /// Carries out one command line; what it prints is returned.
        /// </summary>
        public string Execute(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return "";
            switch (words[0])
            {
                case "frames":
                    Frames(int.Parse(words[1]));
                    return "";
                case "seconds":
                    Frames((int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 60));
                    return "";
                case "down":
                    Input.SetKey(Key(words[1]), true);
                    return "";
                case "up":
                    Input.SetKey(Key(words[1]), false);
                    return "";
                case "tap":
                    Input.SetKey(Key(words[1]), true);
                    Frame();
                    Input.SetKey(Key(words[1]), false);
                    Frame();
                    return "";
                case "axis":
                    Input.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                    return "";
                case "mouse":
                    Input.SetMouseButton(int.Parse(words[1]), words[2] == "1");
                    return "";
                case "show":
                    return Show();
                case "quit":
                    Application.isQuitting = true;
                    return "";
                default:
                    return "unknown command: " + words[0] + "\n";
            }
        }

        private static KeyCode Key(string name)
        {
            return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
        }

        /// <summary>
        /// The screen as text: its mode and cursor, then every active object that has a widget, a
        /// panel, a view or an audio source.
        /// </summary>
        public static string Show()
        {
            StringBuilder text = new StringBuilder();
            text.AppendFormat("screen {0}x{1} {2}, cursor {3} {4}\n", Screen.width, Screen.height,
                Screen.fullScreen ? "full screen" : "window", Cursor.visible ? "visible" : "hidden", Cursor.lockState);
            foreach (GameObject root in EngineLoop.Roots()) Show(root, root.name, text);
            return text.ToString();
        }

        private static void Show(GameObject go, string path, StringBuilder text)
        {
            if (!go.activeSelf) return;
            List<string> parts = new List<string>();
            foreach (View view in go.GetComponents<View>()) parts.Add("view " + view.GetType().Name);
            UIPanel panel = go.GetComponent<UIPanel>();
            if (panel != null) parts.Add("panel alpha " + FormatNumber(panel.alpha));
            UIWidget widget = go.GetComponent<UIWidget>();
            if (widget is UISprite sprite) parts.Add("sprite \"" + sprite.spriteName + "\"");
            if (widget is UILabel label) parts.Add("label \"" + label.text + "\"");
            if (widget is UITexture) parts.Add("texture");
            if (widget != null) parts.Add("colour " + widget.color + " alpha " + FormatNumber(widget.alpha));
            AudioSource audio = go.GetComponent<AudioSource>();
            if (audio != null) parts.Add("clip \"" + (audio.clip == null ? "" : audio.clip.name) + "\"");
            if (parts.Count > 0) text.AppendLine(path + " " + go.transform.localPosition + " " + string.Join(", ", parts));
            for (int i = 0; i < go.transform.childCount; i++)
            {
                GameObject child = go.transform.GetChild(i).gameObject;
                Show(child, path + "/" + child.name, text);
            }
        }

        private static string FormatNumber(float f)
        {
            return (Math.Abs(f) < 0.005f ? 0 : f).ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
