// Stand-in for the Unity engine (not Unity itself): input. The host sets what is held each
// frame; Down and Up are true on the frame that it changes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        public static readonly bool[] heldButtons = new bool[3];
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Vector3 mouse;
        public static Touch[] touches { get; set; } = new Touch[0];

        // As in Unity, the first touch also acts as the mouse and its left button.
        public static Vector3 mousePosition
        {
            get { return touches.Length > 0 ? (Vector3)touches[0].position : mouse; }
            set { mouse = value; }
        }
        public static int touchCount { get { return touches.Length; } }

        static readonly HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
        static readonly bool[] lastButtons = new bool[3];
        static bool lastTouched;

        internal static void EndFrame()
        {
            lastKeys.Clear();
            lastKeys.UnionWith(heldKeys);
            heldButtons.CopyTo(lastButtons, 0);
            lastTouched = touches.Length > 0;
            if (lastTouched) mouse = touches[0].position; // the mouse stays where the touch ended
        }

        internal static void Clear()
        {
            heldKeys.Clear();
            lastKeys.Clear();
            axes.Clear();
            for (int i = 0; i < 3; i++) heldButtons[i] = lastButtons[i] = false;
            lastTouched = false;
            touches = new Touch[0];
            mousePosition = new Vector3(0f, 0f, 0f);
        }

        // JoystickButtonN is button N of any pad.
        static bool Held(HashSet<KeyCode> set, KeyCode k)
        {
            if (set.Contains(k)) return true;
            int n = (int)k - (int)KeyCode.JoystickButton0;
            return 0 <= n && n < 20 && (set.Contains(KeyCode.Joystick1Button0 + n) || set.Contains(KeyCode.Joystick2Button0 + n));
        }

        public static bool GetKey(KeyCode k) { return Held(heldKeys, k); }
        public static bool GetKeyDown(KeyCode k) { return Held(heldKeys, k) && !Held(lastKeys, k); }
        public static bool GetKeyUp(KeyCode k) { return !Held(heldKeys, k) && Held(lastKeys, k); }
        public static bool GetMouseButton(int b) { return heldButtons[b] || (b == 0 && touches.Length > 0); }
        public static bool GetMouseButtonDown(int b) { return GetMouseButton(b) && !(lastButtons[b] || (b == 0 && lastTouched)); }

        public static bool anyKey { get { return heldKeys.Count > 0 || Enumerable.Range(0, 3).Any(GetMouseButton); } }
        public static bool anyKeyDown
        {
            get { return heldKeys.Any(k => !lastKeys.Contains(k)) || Enumerable.Range(0, 3).Any(GetMouseButtonDown); }
        }

        public static float GetAxisRaw(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
    }
}
