// Stand-in for Unity's engine services (time, input, screen, application, log, saved settings,
// resources, camera, textures, animation, audio, particles, Android bridge, attributes): plain
// versions that let the game run with no renderer, sound or device.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, Menu }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool mouseHeld, mouseUp;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>
        /// Any button other than 0 always gives false in this stub, unlike Unity, where buttons 1
        /// and 2 report the right and middle mouse buttons.
        /// </summary>
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 720 by 1280 in this stub, unlike Unity, which reports the size of the actual
        /// screen or window.
        /// </summary>
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
        public static int sleepTimeout { get; set; }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform { get { return Player.platform; } }
        // As in Unity, the load happens at the end of the frame.
        public static void LoadLevel(string name) { Player.pendingScene = name; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // Kept in a plain text file in the working directory, so progress survives a restart.
    public static class PlayerPrefs
    {
        public static string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(file))
                        foreach (string line in File.ReadAllLines(file))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                }
                return values;
            }
        }
        static void Write()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in Values) lines.Add(kv.Key + "\t" + kv.Value);
            File.WriteAllLines(file, lines);
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.StartsWith("s:") ? v.Substring(2) : defaultValue;
        }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : defaultValue;
        }
        /// <summary>
        /// Each set rewrites the whole file at once in this stub, whereas Unity keeps changes in
        /// memory until PlayerPrefs.Save or a normal quit.
        /// </summary>
        public static void SetString(string key, string value) { Values[key] = "s:" + value; Write(); }
        public static void SetInt(string key, int value) { Values[key] = "i:" + value; Write(); }
        public static void DeleteAll() { Values.Clear(); Write(); }
        internal static void Reload() { values = null; }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // Registered prefabs by path; art and sound that nobody registered come back as blank
        // placeholders named by their path.
        public static Object Load(string path, Type type)
        {
            Object asset;
            if (assets.TryGetValue(path, out asset)) return asset;
            if (type == typeof(AudioClip)) asset = new AudioClip { name = path, length = 1 };
            else if (type == typeof(Texture2D) || type == typeof(Texture)) asset = new Texture2D(64, 64) { name = path };
            else return null;
            assets[path] = asset;
            return asset;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main
        {
            get
            {
                // Whether the Camera component is enabled is not checked here, unlike Unity, where
                // Camera.main finds only an enabled camera tagged MainCamera.
                foreach (GameObject go in Player.objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
                return null;
            }
        }
        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }
        /// <summary>
        /// Both conversions assume an orthographic view along z and ignore the camera's rotation
        /// and its rect, which Unity's projection takes into account.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return new Vector3((d.x / HalfWidth + 1) * 0.5f * Screen.width, (d.y / orthographicSize + 1) * 0.5f * Screen.height, d.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (s.x / Screen.width * 2 - 1) * HalfWidth, c.y + (s.y / Screen.height * 2 - 1) * orthographicSize, c.z + s.z);
        }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader in this stub, unlike Unity, which returns null for a shader
        /// it can't find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;
        public Material(Shader shader) { this.shader = shader; }
    }

    public class AnimationClip : Object
    {
        public float length = 1;
    }

    public enum WrapMode { Default, Once, Loop }

    public class AnimationState
    {
        internal float start;
        internal bool playing;
        public AnimationClip clip;
        public float length { get { return clip.length; } }
        public float time { get { return Time.time - start; } set { start = Time.time - value; } }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public WrapMode wrapMode;
        [SerializeField] List<AnimationClip> clips = new List<AnimationClip>();
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        AnimationState current;

        public void AddClip(AnimationClip newClip, string newName)
        {
            clips.RemoveAll(c => c.name == newName);
            newClip.name = newName;
            clips.Add(newClip);
            if (clip == null) clip = newClip;
        }
        public AnimationState this[string stateName]
        {
            get
            {
                AnimationState state;
                if (!states.TryGetValue(stateName, out state))
                {
                    AnimationClip c = clips.Find(x => x.name == stateName);
                    if (c == null) return null;
                    states[stateName] = state = new AnimationState { clip = c };
                }
                return state;
            }
        }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string stateName)
        {
            AnimationState state = this[stateName];
            if (state == null) return false;
            if (current != null) current.playing = false;
            current = state;
            state.playing = true;
            state.time = 0;
            return true;
        }
        public bool isPlaying
        {
            get { return current != null && current.playing && (wrapMode == WrapMode.Loop || current.time < current.length); }
        }
        public void Rewind(string stateName)
        {
            AnimationState state = this[stateName];
            if (state != null && state.playing) state.time = 0;
        }
    }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        float start;
        bool playing;
        public bool isPlaying { get { return playing && clip != null && (loop || Time.time - start < clip.length); } }
        public void Play() { playing = true; start = Time.time; }
        public void Stop() { playing = false; }
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class Rigidbody : Component
    {
        public void WakeUp() { }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public delegate void AndroidJavaRunnable();

    // The Java bridge of an Android phone: logs each Java call, runs the runnables it is handed and
    // answers the default (false for a bool) where a value is asked.
    public class AndroidJavaObject
    {
        protected readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public T GetStatic<T>(string field)
        {
            Debug.Log("Java: " + className + "." + field);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + field) : default(T);
        }
        public void Call(string method, params object[] args)
        {
            CallStatic(method, args);
        }
        public void CallStatic(string method, params object[] args)
        {
            CallStatic<object>(method, args);
        }
        public T CallStatic<T>(string method, params object[] args)
        {
            Debug.Log("Java: " + className + "." + method + "(" + string.Join(", ", args) + ")");
            foreach (object a in args)
                if (a is AndroidJavaRunnable) ((AndroidJavaRunnable)a)();
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
}
