// Stand-in for the Unity engine's immediate GUI, written from the scripts' calls: it writes each
// frame's windows as screen text and takes the player's clicks, slider values and typed text.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class GUISkin
    {
    }

    public class GUILayoutOption
    {
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static GUISkin skin;

        // Set by the player for the next frame: the text of the button to click, slider values by
        // number from 1, and the text field's text.
        public static string Click;
        public static bool Clicked;
        public static readonly Dictionary<int, float> Slides = new Dictionary<int, float>();
        public static string Typed;

        public static string Text { get; private set; } = string.Empty;

        private static List<string> Lines = new List<string>();
        private static List<string> Row;
        private static int Windows;
        internal static int Sliders;

        /// <summary>
        /// The rect is returned as given and the title text is not shown, whereas Unity draws the
        /// window at the rect under its title.
        /// </summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            if (Windows++ > 0)
            {
                Lines.Add("--");
            }
            func(id);
            return clientRect;
        }

        internal static void Add(string Item)
        {
            (Row ?? Lines).Add(Item);
        }

        internal static void Horizontal(bool Begin)
        {
            if (!Begin)
            {
                Lines.Add(string.Join(" ", Row));
            }
            Row = Begin ? new List<string>() : null;
        }

        internal static void Begin()
        {
            Lines = new List<string>();
            Windows = 0;
            Sliders = 0;
        }

        internal static void End()
        {
            Text = string.Join("\n", Lines);
            Click = null;
            Typed = null;
            Slides.Clear();
        }
    }

    public static class GUILayout
    {
        public static void Label(string text)
        {
            GUI.Add(text);
        }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            GUI.Add("[" + text + "]");
            if (GUI.Click != text)
            {
                return false;
            }
            GUI.Click = null;
            GUI.Clicked = true;
            return true;
        }

        public static string TextField(string text)
        {
            text = GUI.Typed ?? text;
            GUI.Add("{" + text + "}");
            return text;
        }

        public static float HorizontalSlider(float value, float leftValue, float rightValue)
        {
            if (GUI.Slides.TryGetValue(++GUI.Sliders, out float Set))
            {
                value = System.Math.Clamp(Set, leftValue, rightValue);
            }
            GUI.Add("<" + value.ToString(CultureInfo.InvariantCulture) + " " + leftValue.ToString(CultureInfo.InvariantCulture) + ".." + rightValue.ToString(CultureInfo.InvariantCulture) + ">");
            return value;
        }

        public static void BeginHorizontal()
        {
            GUI.Horizontal(true);
        }

        public static void EndHorizontal()
        {
            GUI.Horizontal(false);
        }

        /// <summary>
        /// The height is ignored and the option carries nothing; Button also ignores its options.
        /// </summary>
        public static GUILayoutOption Height(float height)
        {
            return new GUILayoutOption();
        }
    }
}
