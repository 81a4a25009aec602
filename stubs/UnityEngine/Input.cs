// Part of a plain stand-in of the Unity engine (not Unity), for building and running the game on .NET.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    // Keys and the touch come from Host.SetKeys / Host.SetTouch, taken at the start of each frame.
    public static class Input
    {
        internal static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        internal static Vector2? pendingTouch;
        static HashSet<KeyCode> keys = new HashSet<KeyCode>(), prev = new HashSet<KeyCode>();
        static Vector2? touch;

        internal static void BeginFrame()
        {
            prev = keys;
            keys = new HashSet<KeyCode>(pendingKeys);
            touch = pendingTouch;
            pendingTouch = null;
        }

        internal static void Clear()
        {
            pendingKeys = new HashSet<KeyCode>();
            keys = new HashSet<KeyCode>();
            prev = new HashSet<KeyCode>();
            pendingTouch = touch = null;
        }

        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !prev.Contains(key);

        public static int touchCount => touch.HasValue ? 1 : 0;
        /// <summary>
        /// Unlike Unity, which reports each finger with its real phase, this stub offers at most
        /// one touch and always marks it Moved, carrying only the host's delta.
        /// </summary>
        public static Touch GetTouch(int index)
        {
            if (!touch.HasValue || index != 0) throw new System.ArgumentException("Index out of bounds.");
            return new Touch
            {
                phase = TouchPhase.Moved,
                deltaPosition = touch.Value
            };
        }
    }
}
