// Part of a plain stand-in of the Unity engine (not Unity), for building and running the game on .NET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // What the start drives: scenes, frames, input.
    public static class Host
    {
        public static bool QuitRequested;
        public static List<string> Labels = new List<string>();

        internal static int building;
        internal static double time, unscaledTime;
        internal static List<GameObject> all = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<(Object obj, double at)> destroyQueue = new List<(Object, double)>();
        internal static List<Action> later = new List<Action>();
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string activeScene = "";
        internal static AsyncOperation sceneOp;
        internal static string pendingScene;
        static bool inStep;

        public static IEnumerable<GameObject> Objects => all.ToArray();

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Action build)) throw new ArgumentException("Scene '" + name + "' is not registered");
            foreach (GameObject go in all.ToArray())
                if (go.transform.parentT == null && !go.kept) DestroyNow(go);
            activeScene = name;
            building++;
            try { build(); }
            finally { building--; }
            foreach (GameObject go in all.ToArray()) WakeOne(go);
        }

        public static void Step()
        {
            inStep = true;
            Time.frameCount++;
            Input.BeginFrame();
            Time.deltaTime = 1f / 60f * Time.timeScale;
            time += Time.deltaTime;
            unscaledTime += 1.0 / 60.0;
            Time.time = (float)time;

            Action[] now = later.ToArray();
            later.Clear();
            foreach (Action a in now)
            {
                try { a(); } catch (Exception e) { Debug.LogException(e); }
            }
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabledCalled && !b.started && !b.destroyed)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabledCalled && b.started && !b.destroyed) Call(b, "Update");
            RunCoroutines();
            foreach (Animation a in Components<Animation>())
                if (a.isActiveAndEnabled) a.Tick(Time.deltaTime);
            foreach (Animator a in Components<Animator>())
                if (a.isActiveAndEnabled) a.Tick();
            if (sceneOp != null) sceneOp.Tick();
            foreach (UI.GridLayoutGroup g in Components<UI.GridLayoutGroup>())
                if (g.isActiveAndEnabled) g.Layout();
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabledCalled && b.started && !b.destroyed) Call(b, "LateUpdate");
            Physics.Step();
            Labels.Clear();
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabledCalled && !b.destroyed) Call(b, "OnGUI");
            foreach (var d in destroyQueue.ToArray())
                if (d.at <= time + 1e-6) { destroyQueue.Remove(d); DestroyNow(d.obj); }
            if (pendingScene != null)
            {
                string s = pendingScene;
                pendingScene = null;
                LoadScene(s);
            }
            inStep = false;
        }

        public static void SetKeys(params KeyCode[] keys) => Input.pendingKeys = new HashSet<KeyCode>(keys);
        public static void SetTouch(Vector2 delta) => Input.pendingTouch = delta;

        public static void Reset()
        {
            foreach (GameObject go in all.ToArray())
                if (go.transform.parentT == null) DestroyNow(go);
            all.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            later.Clear();
            scenes.Clear();
            Labels.Clear();
            activeScene = "";
            sceneOp = null;
            pendingScene = null;
            building = 0;
            time = unscaledTime = 0;
            Time.time = 0;
            inStep = false;
            Time.frameCount = 0;
            Time.timeScale = 1;
            Time.deltaTime = 1f / 60f;
            Input.Clear();
            QuitRequested = false;
            PlayerPrefs.Unload();
            Shader.globals.Clear();
            Physics.Clear();
        }

        // ---- internals ----
        internal static void Register(GameObject go) => all.Add(go);

        internal static void LoadLater(string name)
        {
            if (inStep) pendingScene = name; else LoadScene(name);
        }

        internal static IEnumerable<T> Components<T>() where T : Component
        {
            var r = new List<T>();
            foreach (GameObject go in all)
                foreach (Component c in go.components)
                    if (c is T t) r.Add(t);
            return r;
        }
        static IEnumerable<MonoBehaviour> Behaviours() => Components<MonoBehaviour>();

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.owner.destroyed) { c.done = true; continue; }
                if (c.Ready()) c.Advance();
            }
            coroutines.RemoveAll(c => c.done);
        }

        // Awake/OnEnable/OnDisable for the object and its children, as their active state says.
        internal static void Wake(GameObject go)
        {
            WakeOne(go);
            foreach (Transform ch in go.transform.children.ToArray()) Wake(ch.gameObject);
        }
        static void WakeOne(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is Behaviour b) b.Refresh();
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform ch in go.transform.children.ToArray()) DestroyNow(ch.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                Transform p = go.transform.parentT;
                if (p != null) p.children.Remove(go.transform);
                all.Remove(go);
                go.destroyed = true;
                return;
            }
            if (obj is MonoBehaviour mb)
            {
                if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
                mb.StopAllCoroutines();
                if (mb.awoken) Call(mb, "OnDestroy");
            }
            if (obj is Component c2) c2.gameObject.components.Remove(c2);
            obj.destroyed = true;
        }

        // ---- messages by name, any access, base classes too ----
        static readonly Dictionary<(Type, string), (MethodInfo, ParameterInfo[])> methods = new Dictionary<(Type, string), (MethodInfo, ParameterInfo[])>();

        internal static MethodInfo FindMethod(Type type, string name) => Method(type, name).Item1;
        static (MethodInfo m, ParameterInfo[] ps) Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var r)) return r;
            MethodInfo m = null;
            for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1 && (m == null || mi.GetParameters().Length < m.GetParameters().Length)) m = mi;
            return methods[(type, name)] = (m, m?.GetParameters());
        }

        internal static void Call(MonoBehaviour b, string name)
        {
            var (m, ps) = Method(b.GetType(), name);
            if (m == null || ps.Length != 0) return;
            object r = Invoke(b, m, null);
            if (r is System.Collections.IEnumerator e && name == "Start") b.StartCoroutine(e);
        }

        internal static bool CallMessage(MonoBehaviour b, string name, object arg)
        {
            var (m, ps) = Method(b.GetType(), name);
            if (m == null) return false;
            object[] args = null;
            if (ps.Length == 1)
            {
                object a = arg;
                if (a == null && ps[0].ParameterType.IsValueType) a = Activator.CreateInstance(ps[0].ParameterType);
                args = new[] { a };
            }
            object r = Invoke(b, m, args);
            if (r is System.Collections.IEnumerator e) b.StartCoroutine(e);
            return true;
        }

        static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 1/60 s scaled by timeScale and set at each Step, unlike Unity, where it follows
        /// the real time the last frame took.
        /// </summary>
        public static float deltaTime { get; internal set; } = 1f / 60f;
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
        /// <summary>
        /// Always 1/60 s, unlike Unity, where it is the measured duration of the last frame.
        /// </summary>
        public static float unscaledDeltaTime => 1f / 60f;
        /// <summary>
        /// Counts stepped frames at 1/60 s each instead of wall-clock time as in Unity, so 120
        /// Steps give 2.
        /// </summary>
        public static float realtimeSinceStartup => (float)Host.unscaledTime;
    }

    public static class Application
    {
        /// <summary>
        /// Always "1.0", unlike Unity, which gives the version set in the player settings.
        /// </summary>
        public static string version => "1.0";
        /// <summary>
        /// Only stored; Step does not read it and always advances 1/60 s, unlike Unity, which paces
        /// frames by it.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Saves PlayerPrefs and only sets QuitRequested, so the process keeps running, unlike a
        /// Unity player, which shuts down.
        /// </summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Host.QuitRequested = true;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard error, unlike Unity, which sends messages to its Console and player
        /// log.
        /// </summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920, unlike Unity, which reports the real screen or window size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        // Files under Root; the path has no extension, as in Unity. Only text assets are served.
        public static T Load<T>(string path) where T : Object => Load(path) as T;
        public static Object Load(string path)
        {
            string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            foreach (string f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
                if (Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path))
                    return new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(path) };
            return null;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        internal string scene;

        // progress climbs to 0.9 over three frames; the scene switches once activation is allowed
        internal void Tick()
        {
            if (progress < 0.9f) progress = Math.Min(0.9f, progress + 0.3f);
            else if (allowSceneActivation)
            {
                progress = 1f;
                isDone = true;
                Host.sceneOp = null;
                Host.pendingScene = scene;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
        /// <summary>
        /// Loads at once when called outside Step, unlike Unity, where LoadScene completes in the
        /// next frame; inside Step the load waits for the end of that Step.
        /// </summary>
        public static void LoadScene(string sceneName) => Host.LoadLater(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Host.scenes.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' is not registered");
            var op = new AsyncOperation { scene = sceneName };
            Host.sceneOp = op;
            return op;
        }
    }
}
