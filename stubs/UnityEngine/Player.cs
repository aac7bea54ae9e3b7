// The small driver that does the Unity player's part for the host and the tests (not Unity API):
// scenes registered by name, prefab assets, frames of 1/60 s, input for the next frame, and the
// application messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Player
    {
        public const float frameTime = 1f / 60;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static bool buildingAsset;
        static bool loading;
        internal static string pendingScene;
        static int sceneIndex;
        public static string scene { get; private set; }
        // The platform is a setting: BOBBLE_PLATFORM=Android, or a desktop player.
        public static RuntimePlatform platform = Environment.GetEnvironmentVariable("BOBBLE_PLATFORM") == "Android" ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        // Tests make an exception in a script fail the test; the host logs it and goes on, as Unity does.
        public static bool throwErrors;

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        // A prefab: built outside the scene, its scripts don't run until it is instantiated.
        public static GameObject Asset(Func<GameObject> build)
        {
            buildingAsset = true;
            try { return build(); }
            finally { buildingAsset = false; }
        }
        public static void AddResource(string path, Object asset) { Resources.assets[path] = asset; }

        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        // Destroys everything, persistent objects too, and forgets the time, input and saved-settings cache.
        public static void Reset(int seed)
        {
            foreach (GameObject go in objects.ToArray()) go.persistent = false;
            Unload();
            destroyQueue.Clear();
            pendingScene = null;
            scene = null;
            Time.time = 0;
            Input.keysDown.Clear();
            Input.mouseHeld = Input.mouseUp = false;
            Random.source = new System.Random(seed);
            PlayerPrefs.Reload();
        }

        public static void LoadScene(string name)
        {
            pendingScene = null;
            Unload();
            scene = name;
            loading = true;
            try { scenes[name](); }
            finally { loading = false; }
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) AwakeTree(go);
            // The argument is a count of scene loads starting at 0, unlike Unity, whose
            // OnLevelWasLoaded gets the scene's build index.
            int index = sceneIndex++;
            foreach (MonoBehaviour m in Scripts()) if (m.awoken) m.Send("OnLevelWasLoaded", index);
        }

        static void Unload()
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.persistent && go.transform.root.gameObject == go) DestroyNow(go);
            Physics.Clear();
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
            return list;
        }

        // Awake runs when an object first becomes active.
        internal static void AwakeTree(GameObject go)
        {
            if (loading || go.isAsset || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m != null && !m.awoken && !m.destroyed && go.activeInHierarchy)
                {
                    m.awoken = true;
                    m.Send("Awake", null);
                }
            }
            foreach (Transform child in go.transform) AwakeTree(child.gameObject);
        }

        static bool Runs(MonoBehaviour m)
        {
            return !m.destroyed && m.awoken && m.enabled && m.gameObject.activeInHierarchy;
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour m in Scripts()) if (m.started && Runs(m)) m.Send(message, null);
        }

        public static void Frame()
        {
            Time.time += frameTime;
            // deltaTime is always 1/60 here, unlike Unity, where it is the measured time of the
            // last frame.
            Time.deltaTime = frameTime;
            for (bool any = true; any; )
            {
                any = false;
                foreach (MonoBehaviour m in Scripts())
                    if (!m.started && Runs(m)) { m.started = true; any = true; m.Send("Start", null); }
            }
            // FixedUpdate and the physics step run exactly once per frame here, whereas Unity runs
            // them zero or more times a frame depending on its fixed time step.
            SendAll("FixedUpdate");
            Physics.Step(frameTime);
            SendAll("Update");
            SendAll("LateUpdate");
            Input.keysDown.Clear();
            Input.mouseUp = false;
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (o is GameObject) DestroyNow((GameObject)o);
                else if (!o.destroyed) DestroyComponent((Component)o);
            }
            if (pendingScene != null) LoadScene(pendingScene);
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform) DestroyNow(child.gameObject);
            foreach (Component c in go.components.ToArray()) DestroyComponent(c);
            go.destroyed = true;
            objects.Remove(go);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour m = c as MonoBehaviour;
            if (m != null && m.awoken) m.Send("OnDestroy", null);
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        // Input for the next frame.
        public static void KeyDown(KeyCode key) { Input.keysDown.Add(key); }
        public static void Mouse(bool held, Vector3 position)
        {
            Input.mouseUp = !held && Input.mouseHeld;
            Input.mouseHeld = held;
            Input.mousePosition = position;
        }

        // The app goes to the background and back.
        public static void Pause()
        {
            foreach (MonoBehaviour m in Scripts()) if (m.awoken) m.Send("OnApplicationPause", true);
            foreach (MonoBehaviour m in Scripts()) if (m.awoken) m.Send("OnApplicationPause", false);
        }

        public static void Quit()
        {
            // No object is destroyed after the quit message, so no OnDestroy follows, unlike Unity
            // when the application closes.
            foreach (MonoBehaviour m in Scripts()) if (m.awoken) m.Send("OnApplicationQuit", null);
        }
    }
}
