// Stand-in for the Unity engine's platform side: time, input, random numbers, the log, the
// application and its saved prefs, the screen, sound, colours and placeholder assets. Every outside
// effect is written through Debug.Log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { Escape }
    public enum SystemLanguage { English, Russian, Ukrainian }
    public enum UserAuthorization { WebCam }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class SerializeField : Attribute
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color gray { get { return new Color(.5f, .5f, .5f, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        public static int Range(int a, int b)
        {
            return generator.Next(Math.Min(a, b), Math.Max(a, b));
        }
    }

    public static class Time
    {
        public static float time;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Every line logged in this process, oldest first.
        /// </summary>
        public static readonly List<string> lines = new List<string>();

        public static void Log(object message)
        {
            lines.Add(message.ToString());
            Console.WriteLine(message);
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class Application
    {
        internal static bool quit;

        public static SystemLanguage systemLanguage
        {
            get
            {
                var lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                return lang.StartsWith("ru") ? SystemLanguage.Russian : lang.StartsWith("uk") ? SystemLanguage.Ukrainian : SystemLanguage.English;
            }
        }

        public static string persistentDataPath
        {
            // As on a device, the folder is there whenever the game asks for it.
            get { return Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "radar")).FullName; }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("URL opened: " + url);
        }

        public static void Quit()
        {
            quit = true;
            Debug.Log("Application quit");
        }

        public static void RequestUserAuthorization(UserAuthorization mode)
        {
            Debug.Log("Authorization asked: " + mode);
        }
    }

    /// <summary>
    /// Kept as key=value lines in a file under persistentDataPath, so the values survive a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        static string file
        {
            get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); }
        }

        static Dictionary<string, int> Load()
        {
            return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
        }

        static void Save(Dictionary<string, int> prefs)
        {
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static bool HasKey(string key)
        {
            return Load().ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            Load().TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            var prefs = Load();
            prefs[key] = value;
            Save(prefs);
        }

        public static void DeleteAll()
        {
            Save(new Dictionary<string, int>());
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// A blank placeholder: the name is all there is of the picture.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// A blank placeholder: the name is all there is of the sound.
    /// </summary>
    public class AudioClip : Object
    {
    }

    /// <summary>
    /// A silent clip has no end, so a source plays until it is stopped.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("Sound played: " + clip.name);
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>
    /// Holds the image file as it was loaded; nothing is decoded, since nothing is drawn.
    /// </summary>
    public class Texture2D : Object
    {
        byte[] png;

        public Texture2D(int width, int height)
        {
        }

        public bool LoadImage(byte[] data)
        {
            png = data;
            return true;
        }

        public byte[] EncodeToPNG()
        {
            return png;
        }
    }
}
