// Stand-in for the Unity engine: keys and axes, pressed, held and released by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Space,
        W,
        Q,
        E,
        F,
        UpArrow,
        LeftArrow,
        RightArrow,
        Alpha1,
        Alpha2,
        Alpha3,
        Alpha4
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        // A key by its name, such as "f".
        public static bool GetKeyDown(string name)
        {
            return Enum.TryParse(name, true, out KeyCode key) && GetKeyDown(key);
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        // Host: the key goes down now and stays held until released.
        public static void Press(KeyCode key)
        {
            if (held.Add(key))
            {
                down.Add(key);
            }
        }

        public static void Release(KeyCode key)
        {
            if (held.Remove(key))
            {
                up.Add(key);
            }
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static void Clear()
        {
            held.Clear();
            down.Clear();
            up.Clear();
            axes.Clear();
        }

        // A press is down, and a release up, for one frame.
        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }
    }
}
