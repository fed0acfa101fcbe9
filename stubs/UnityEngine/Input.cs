// Stand-in for the Unity engine, written from the game's calls: input that the host holds,
// releases and sets, and the screen and cursor.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Q, W, E, R, Escape, Alpha1, Alpha2, Alpha3
    }

    public static class Input
    {
        public static Vector3 mousePosition;

        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> down = new HashSet<string>();
        static readonly HashSet<string> up = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static string[] joysticks = new string[0];

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key.ToString());
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key.ToString());
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key.ToString());
        }

        public static bool GetButton(string buttonName)
        {
            return held.Contains(buttonName);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return down.Contains(buttonName);
        }

        public static bool GetButtonUp(string buttonName)
        {
            return up.Contains(buttonName);
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0;
        }

        public static string[] GetJoystickNames()
        {
            return joysticks;
        }

        // Host: a key (by its KeyCode name) or a button is held from the next frame on.
        public static void Hold(string name)
        {
            if (held.Add(name))
            {
                down.Add(name);
            }
        }

        // Host: released; its Up edge shows in the next frame.
        public static void Release(string name)
        {
            if (held.Remove(name))
            {
                up.Add(name);
            }
        }

        // Host: an axis stays at the value until set again.
        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        // Host: the controllers plugged in; none unplugs them all.
        public static void SetJoystickNames(params string[] names)
        {
            joysticks = names;
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            EndFrame();
            axes.Clear();
            joysticks = new string[0];
            mousePosition = new Vector3(0, 0, 0);
        }
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
        public static bool fullScreen = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }
}
