// Stand-in for the rest of the Unity engine that the scripts call: audio (PlayOneShot prints the
// clip's name in place of the speaker), Input that the host sets, Screen, Time (a fixed 0.02 s a
// frame), Debug (the console), Random, PlayerPrefs (a plain text file in the working directory),
// SendMessageOptions and the attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { public float length; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, time;
        public void PlayOneShot(AudioClip clip) { Debug.Log("Sound: " + clip.name); }
    }

    public enum KeyCode { None, Escape }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    // The host sets these: the mouse button is finger 0.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown;
        public static int touchCount;
        public static KeyCode keyDown;
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == keyDown; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseDown; }
    }

    public static class Screen { public static int width = 1280, height = 720; }

    public static class Time
    {
        public static float time { get; internal set; }
        public static readonly float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { int v; return Prefs.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static void Save() { File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value)); }
        public static void DeleteAll() { Prefs.Clear(); }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class SerializeField : Attribute { }
    public class ExecuteInEditMode : Attribute { }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
