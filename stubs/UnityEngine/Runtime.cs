// Stand-in for the Unity engine: time, input, the application, saved preferences, random numbers,
// and the frame loop that the start and the tests drive in place of the engine's player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime => Engine.FrameStep * timeScale;
    }

    public static class Input
    {
        public static bool GetKey(string name) => Engine.key == name;
    }

    public static class Application
    {
        public static void Quit() => Engine.Quit = true;

        // There is one scene; it is built anew after the frame.
        public static void LoadLevel(int index) => Engine.reload = true;
    }

    // Kept in the file that PLAYERPREFS names, else playerprefs.txt in the current folder, one
    // "key<TAB>value" a line.
    public static class PlayerPrefs
    {
        static string path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

        static Dictionary<string, string> Read() => !File.Exists(path) ? new Dictionary<string, string>()
            : File.ReadAllLines(path).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);

        static string Get(string key) => Read().TryGetValue(key, out var value) ? value : null;

        static void Set(string key, string value)
        {
            var prefs = Read();
            if (prefs.TryGetValue(key, out var old) && old == value)
                return;
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key) => int.TryParse(Get(key), out var value) ? value : 0;
        public static string GetString(string key) => Get(key) ?? string.Empty;
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static void SetString(string key, string value) => Set(key, value);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The upper bound is left out.
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    // The frame loop: Main and Start once on load, then each frame OnMouseDown for a clicked
    // object, Update and OnGUI for every script in scene order.
    public static class Engine
    {
        public const float FrameStep = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<string> sounds = new List<string>();
        internal static string pressed;
        internal static string key;
        internal static int typedField;
        internal static string typedText;
        internal static bool reload;
        static GameObject clicked;
        static Action build;

        public static bool Quit { get; internal set; }
        public static IReadOnlyList<GameObject> Objects => objects;
        public static IReadOnlyList<string> Drawn => GUI.drawn;

        public static void Load(Action scene)
        {
            build = scene;
            Quit = false;
            Time.timeScale = 1f;
            sounds.Clear();
            GUI.BeginFrame();
            Build();
        }

        static void Build()
        {
            objects.Clear();
            build();
            foreach (var script in Scripts())
                script.SendMessage("Main");
            foreach (var script in Scripts())
                script.SendMessage("Start");
        }

        static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        public static void Press(string label) => pressed = label;
        public static void Key(string name) => key = name;

        public static void Type(int field, string text)
        {
            typedField = field;
            typedText = text;
        }

        public static bool Click(string name) => (clicked = GameObject.Find(name)) != null;

        // The sounds played since the last call.
        public static List<string> TakeSounds()
        {
            var played = sounds.ToList();
            sounds.Clear();
            return played;
        }

        public static void Frame()
        {
            var scripts = Scripts();
            if (clicked != null)
                foreach (var script in clicked.components.OfType<MonoBehaviour>().ToList())
                    script.SendMessage("OnMouseDown");
            foreach (var script in scripts)
                script.SendMessage("Update");
            GUI.BeginFrame();
            foreach (var script in scripts)
            {
                GUI.BeginScript();
                script.SendMessage("OnGUI");
            }
            pressed = key = typedText = null;
            clicked = null;
            if (reload)
            {
                reload = false;
                Build();
            }
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / FrameStep)) && !Quit; i++)
                Frame();
        }
    }
}
