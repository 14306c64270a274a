// Stand-in for the Unity engine's input (UnityEngine): keys, mouse buttons, axes and the mouse
// position are fed by the host (Host.Press, Host.PressMouse, Host.SetAxis, ...) before a frame.
// Down and up are true only on the frame the key or button went down or up.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, D, M, P, Q, R, S, V, W, X, Z, Space, UpArrow, DownArrow, LeftArrow, RightArrow }

    public enum CursorLockMode { None, Locked }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        internal static readonly HashSet<int> mouseDown = new HashSet<int>();
        internal static readonly HashSet<int> mouseUp = new HashSet<int>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
        public static bool GetKeyUp(string name) => GetKeyUp(Enum.Parse<KeyCode>(name, true));
        public static bool GetMouseButtonDown(int button) => mouseDown.Contains(button);
        public static bool GetMouseButtonUp(int button) => mouseUp.Contains(button);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

        internal static void Clear()
        {
            down.Clear();
            up.Clear();
            mouseDown.Clear();
            mouseUp.Clear();
        }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }
}
