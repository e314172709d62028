// Stand-in for the Unity engine: the immediate-mode GUI. Nothing is drawn; each frame's labels,
// boxes, buttons, windows and text fields are recorded, and a pressed label or typed text from the
// start is handed to the control drawn with it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public int fontSize { get; set; }
    }

    public class GUISkin : Object
    {
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle textField { get; set; } = new GUIStyle();
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
        internal static List<string> drawn = new List<string>();
        static int depth;
        static int fields;

        public static GUISkin skin { get; set; } = defaultSkin;
        public static bool enabled { get; set; } = true;
        public static Color contentColor { get; set; } = Color.white;

        internal static void BeginFrame()
        {
            drawn = new List<string>();
            fields = 0;
        }

        // Each script's OnGUI starts from the default skin, enabled and white.
        internal static void BeginScript()
        {
            skin = defaultSkin;
            enabled = true;
            contentColor = Color.white;
        }

        static void Draw(string kind, string text)
        {
            if (!enabled)
                kind += " (disabled)";
            if (contentColor.g == 0)
                kind += " (red)";
            drawn.Add(new string(' ', 2 * depth) + kind + " \"" + text.Replace("\n", "\\n") + "\"");
        }

        /// <summary>
        /// As for every control here, the Rect is ignored, whereas Unity uses it to place the
        /// control and hit-test clicks.
        /// </summary>
        public static void Label(Rect position, string text) => Draw("label", text);

        public static void Box(Rect position, string text) => Draw("box", text);

        /// <summary>
        /// This returns true only when the label the start pressed equals the text, not on a mouse
        /// click as in Unity.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            Draw("button", text);
            if (!enabled || Engine.pressed != text)
                return false;
            Engine.pressed = null;
            return true;
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Draw("window " + id, text);
            depth++;
            func(id);
            depth--;
            return clientRect;
        }

        public static string TextField(Rect position, string text, int maxLength)
        {
            fields++;
            if (enabled && Engine.typedField == fields && Engine.typedText != null)
            {
                text = Engine.typedText.Length > maxLength ? Engine.typedText.Substring(0, maxLength) : Engine.typedText;
                Engine.typedText = null;
            }
            Draw("text field " + fields, text);
            return text;
        }
    }
}
