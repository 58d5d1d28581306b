// Stands in for the Unity engine: input, GUI events and the immediate-mode GUI.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Ended }

    /// <summary>A touch, in screen pixels from the bottom-left.</summary>
    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode { Clear, Escape }

    /// <summary>The frame's input, as the host gave it.</summary>
    public static class Input
    {
        internal static readonly List<Touch> frameTouches = new List<Touch>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static bool mouseDown;

        public static Touch[] touches => frameTouches.ToArray();
        public static Vector3 mousePosition;
        public static bool anyKeyDown => mouseDown || down.Count > 0;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
    }

    /// <summary>The event of an OnGUI call: a tap or click at a point (top-left pixels), a key (Escape and Clear type no character), or the paint.</summary>
    public class Event
    {
        public static Event current = new Event();
        public bool isKey;
        public char character;
        internal Vector2? point;
        internal bool paint;
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static GUISkin skin;

        public static void DrawTexture(Rect position, Texture image) => Paint(image.name, position);
        public static void Label(Rect position, string text) => Paint(text, position);
        public static bool Button(Rect position, Texture image) => Button(position, image.name);

        /// <summary>True in the OnGUI call of a tap or click that lands inside, once the matrix has mapped the point back.</summary>
        public static bool Button(Rect position, string text)
        {
            Paint(text, position);
            Vector2? p = Event.current.point;
            return p != null && position.Contains(matrix.Unmap(p.Value));
        }

        static void Paint(string what, Rect position)
        {
            if (Event.current.paint) Engine.painted.Add((what, position));
        }
    }
}
