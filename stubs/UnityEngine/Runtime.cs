// Stand-in for the Unity engine (not Unity itself): time, logging, saved preferences, the
// application and its scene loading, input, attributes and the bridge to the Android side.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string scene;

        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    /// <summary>Ints and floats by key, kept in a file (PLAYERPREFS names it) so that a later run goes on.</summary>
    public static class PlayerPrefs
    {
        static string Path
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS");
                if (!string.IsNullOrEmpty(path)) return path;
                return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "truck-game.prefs");
            }
        }

        static Dictionary<string, object> Read()
        {
            var prefs = new Dictionary<string, object>();
            if (!File.Exists(Path)) return prefs;
            foreach (string line in File.ReadAllLines(Path))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3) continue;
                prefs[p[0]] = p[1] == "i" ? (object)int.Parse(p[2], CultureInfo.InvariantCulture) : float.Parse(p[2], CultureInfo.InvariantCulture);
            }
            return prefs;
        }

        /// <summary>
        /// Each Set and DeleteKey reads and rewrites the whole file at once in this stub, unlike
        /// Unity, which keeps changes in memory until PlayerPrefs.Save or the application quits.
        /// </summary>
        static void Write(string key, object value)
        {
            Dictionary<string, object> prefs = Read();
            if (value == null) prefs.Remove(key);
            else prefs[key] = value;
            File.WriteAllLines(Path, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "f") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return Read().TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static void SetInt(string key, int value) { Write(key, value); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static void SetFloat(string key, float value) { Write(key, value); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static void DeleteKey(string key) { Write(key, null); }
    }

    public enum RuntimePlatform { WindowsEditor, Android }

    public enum SystemLanguage { Chinese, English, German, Russian, Ukrainian, ChineseSimplified, ChineseTraditional, Unknown }

    public static class Application
    {
        /// <summary>
        /// Always Android in this stub, unlike Unity, which reports the platform the game actually
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "ru": return SystemLanguage.Russian;
                    case "uk": return SystemLanguage.Ukrainian;
                    case "de": return SystemLanguage.German;
                    case "zh": return SystemLanguage.Chinese;
                    case "en": return SystemLanguage.English;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        public static void LoadLevel(string name) { Engine.LoadScene(name); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation { scene = name };
            Engine.loads.Add(op);
            return op;
        }

        public static void Quit() { Engine.Quit(); }

        /// <summary>
        /// Only prints the address in this stub, unlike Unity, which opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }

    public static class Input
    {
        /// <summary>
        /// Always 0 in this stub, unlike Unity, which reads the named axis from the input settings.
        /// </summary>
        public static float GetAxis(string axisName) { return 0f; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public class HideInInspector : Attribute { }

    public class Range : Attribute
    {
        public Range(float min, float max) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type) { this.type = type; }
    }

    /// <summary>A Java object on the Android side: here a C# object of the class with the Java name.</summary>
    public class AndroidJavaObject : IDisposable
    {
        internal object target;
        internal Type type;

        internal AndroidJavaObject(object target)
        {
            this.target = target;
            type = target.GetType();
        }

        public AndroidJavaObject(string className)
        {
            // Only looks up a C# type of that name and leaves target null, unlike Unity's
            // AndroidJavaObject, which constructs a new Java instance of the class.
            type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null);
            if (type == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        object Invoke(string methodName, object[] args)
        {
            object[] plain = args.Select(a => a is AndroidJavaObject ? ((AndroidJavaObject)a).target : a).ToArray();
            MethodInfo m = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
            if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + methodName);
            return m.Invoke(m.IsStatic ? null : target, plain);
        }

        static T Wrap<T>(object value) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value) : (T)value; }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(methodName, args)); }

        public T GetStatic<T>(string fieldName)
        {
            FieldInfo f = type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
            return Wrap<T>(f != null ? f.GetValue(null) : type.GetProperty(fieldName).GetValue(null));
        }

        /// <summary>
        /// Releases nothing in this stub, unlike Unity, which frees the Java reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
