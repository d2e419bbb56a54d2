// Stand-in for UnityEngine.Input and KeyCode: keys, axes and mouse buttons are set from outside
// (the player program or a test) and read by the game, a key's change showing for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
        JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
        Joystick1Button0 = 350, Joystick1Button1, Joystick1Button2, Joystick1Button3
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> wanted = new HashSet<KeyCode>();
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> previous = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly bool[] mouseWanted = new bool[3];
        private static readonly bool[] mouseHeld = new bool[3];
        private static readonly bool[] mousePrevious = new bool[3];

        /// <summary>
        /// Holds or releases a key from the next frame on.
        /// </summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down) wanted.Add(key);
            else wanted.Remove(key);
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static void SetMouseButton(int button, bool down)
        {
            mouseWanted[button] = down;
        }

        /// <summary>
        /// Releases every key, axis and button at once.
        /// </summary>
        public static void Clear()
        {
            wanted.Clear();
            axes.Clear();
            for (int i = 0; i < mouseWanted.Length; i++) mouseWanted[i] = false;
        }

        internal static void NewFrame()
        {
            previous = held;
            held = new HashSet<KeyCode>(wanted);
            for (int i = 0; i < mouseHeld.Length; i++)
            {
                mousePrevious[i] = mouseHeld[i];
                mouseHeld[i] = mouseWanted[i];
            }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !previous.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return !held.Contains(key) && previous.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            float value;
            // An axis never set gives 0 here, where Unity throws an ArgumentException for an axis
            // that is not set up; a set value also comes back at once, with none of the smoothing
            // Unity's GetAxis applies to key input.
            return axes.TryGetValue(axisName, out value) ? value : 0;
        }

        public static float GetAxisRaw(string axisName)
        {
            return GetAxis(axisName);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return mouseHeld[button] && !mousePrevious[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return !mouseHeld[button] && mousePrevious[button];
        }
    }
}
