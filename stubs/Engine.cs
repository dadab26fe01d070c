// Stand-in for the Unity player loop: frames with game time, script messages by name, coroutines,
// Invoke, Destroy at the end of the frame and scene loading through registered builders.
// It is not Unity; the player program (player/) and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public string name; public double until; public int frame; public AsyncOperation operation; public bool dead; }
        internal class Invocation { public MonoBehaviour owner; public string method; public double at; public int frame; }

        internal const float Epsilon = 1e-4f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int pendingLoad = -1;
        static readonly List<AsyncOperation> pendingOperations = new List<AsyncOperation>();
        internal static bool building;

        /// <summary>Game time in seconds and the number of frames run.</summary>
        public static double Now { get; private set; }
        public static int FrameCount { get; private set; }
        public static int LoadedScene { get; private set; } = -1;
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>Where print and Debug.Log write.</summary>
        public static TextWriter Out = Console.Out;
        /// <summary>Exceptions thrown by scripts, logged and kept as Unity's console would.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static IReadOnlyList<GameObject> SceneObjects { get { return objects; } }

        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        public static void ClearScenes() { scenes.Clear(); }

        internal static int SceneIndex(string name)
        {
            int i = scenes.FindIndex(s => s.Key == name);
            if (i < 0) throw new ArgumentException("Scene '" + name + "' is not in the build list");
            return i;
        }

        internal static void RequestLoad(int index, AsyncOperation operation = null)
        {
            if (index < 0 || index >= scenes.Count) throw new ArgumentException("Scene index " + index + " is not in the build list");
            pendingLoad = index;
            if (operation != null) pendingOperations.Add(operation);
        }

        /// <summary>Loads a scene at once: every object not kept is destroyed, then the builder runs
        /// and Awake/OnEnable are sent once the whole scene stands.</summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.kept) DestroyNow(go);
            int first = objects.Count;
            building = true;
            try { scenes[index].Value(); }
            finally { building = false; }
            LoadedScene = index;
            foreach (GameObject go in objects.GetRange(first, objects.Count - first))
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is Behaviour b) Activate(b);
        }

        /// <summary>Marks an object built for a scene as a prefab: out of the scene, only copied by
        /// Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.asset = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        /// <summary>Runs frames of dt real seconds for the given real time, with afterFrame, when
        /// given, after each.</summary>
        public static void Run(double seconds, float dt = 0.02f, Action afterFrame = null)
        {
            int frames = (int)Math.Round(seconds / dt);
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Frame(dt);
                afterFrame?.Invoke();
            }
        }

        /// <summary>One frame; a tap, when given, is handled at the start of Update, as Unity's event
        /// system does, and the frame then runs on.</summary>
        public static void Frame(float dt, Action tap = null)
        {
            FrameCount++;
            Time.deltaTime = dt * Time.timeScale;
            Now += Time.deltaTime;
            foreach (Behaviour b in Live())
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            tap?.Invoke();
            foreach (Behaviour b in Live())
                if (b.started && Runs(b)) Call(b, "Update");
            foreach (Routine r in routines.ToArray())
                if (!r.dead && FrameCount > r.frame && Now + Epsilon >= r.until && (r.operation == null || r.operation.isDone)) Step(r);
            routines.RemoveAll(r => r.dead);
            foreach (Invocation i in invokes.ToArray())
                if (FrameCount > i.frame && Now + Epsilon >= i.at)
                {
                    invokes.Remove(i);
                    if (i.owner) Call(i.owner, i.method);
                }
            foreach (Behaviour b in Live())
                if (b.started && Runs(b)) Call(b, "LateUpdate");
            EndFrame();
            Input.keysDown.Clear();
        }

        /// <summary>What Unity does at the end of a frame: pending destroys, then a pending load.</summary>
        public static void EndFrame()
        {
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (o is GameObject go) DestroyNow(go);
                else if (o is Component c && o && !(c is Transform)) DestroyComponent(c);
            }
            if (pendingLoad >= 0)
            {
                int index = pendingLoad;
                pendingLoad = -1;
                LoadScene(index);
                foreach (AsyncOperation op in pendingOperations) op.isDone = true;
                pendingOperations.Clear();
            }
        }

        /// <summary>Clears every object, routine, saved value and setting, as a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            objects.Clear();
            destroyQueue.Clear();
            routines.Clear();
            invokes.Clear();
            pendingLoad = -1;
            pendingOperations.Clear();
            Now = 0;
            FrameCount = 0;
            LoadedScene = -1;
            QuitRequested = false;
            Errors.Clear();
            Time.timeScale = 1;
            Time.deltaTime = 0;
            PlayerPrefs.DeleteAll();
            AudioListener.volume = 1;
            RenderSettings.skybox = null;
            RenderSettings.sun = null;
            RenderSettings.ambientSkyColor = Color.black;
            Input.acceleration = Vector3.zero;
            Input.mousePosition = Vector3.zero;
            Input.keysDown.Clear();
            Cursor.visible = true;
        }

        static IEnumerable<Behaviour> Live()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour b) yield return b;
        }

        static bool Runs(Behaviour b) { return b && b.enabled && b.awoken && b.gameObject.activeInHierarchy; }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is Behaviour b) Activate(b);
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        internal static void Activate(Behaviour b)
        {
            if (!b || !b.gameObject.activeInHierarchy) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.live && b.gameObject.activeInHierarchy)
            {
                b.live = true;
                Call(b, "OnEnable");
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is Behaviour b) Deactivate(b, true);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.active) Deactivate(child.gameObject);
        }

        internal static void Deactivate(Behaviour b, bool stopRoutines)
        {
            if (b.live)
            {
                b.live = false;
                Call(b, "OnDisable");
            }
            if (stopRoutines && b is MonoBehaviour m) m.StopAllCoroutines();
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) Deactivate(go);
            MarkDestroyed(go);
            go.transform.parent = null;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b) Deactivate(b, true);
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                // MemberwiseClone makes a shallow copy, so the copied scripts' fields still point
                // at the original's objects. Unity's Instantiate redirects references inside the
                // copied hierarchy to the new copies.
                Component made = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                made.owner = copy;
                made.destroyed = false;
                if (made is Behaviour b) b.awoken = b.live = b.started = false;
                copy.components.Add(made);
            }
            foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform);
            return copy;
        }

        internal static void Step(Routine r)
        {
            bool more;
            try { more = r.steps.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more || r.dead)
            {
                r.dead = true;
                return;
            }
            object wait = r.steps.Current;
            r.frame = FrameCount;
            // Only WaitForSeconds and an AsyncOperation hold a routine back. Any other yielded
            // value, a nested coroutine included, resumes it on the next frame, whereas Unity
            // waits for a yielded coroutine to finish.
            r.until = wait is WaitForSeconds w ? Now + w.seconds : 0;
            r.operation = wait as AsyncOperation;
        }

        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name + ":" + parameters;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
            methods[key] = found;
            return found;
        }

        /// <summary>Calls a script's method by name, private or public, as Unity sends messages; a
        /// coroutine method returns its routine. Exceptions are logged, as in Unity's console.</summary>
        public static object Call(Component target, string name, params object[] args)
        {
            MethodInfo m = Find(target.GetType(), name, args.Length);
            if (m == null) return null;
            ParameterInfo[] parameters = m.GetParameters();
            for (int i = 0; i < args.Length; i++)
                if (args[i] is IConvertible && parameters[i].ParameterType.IsPrimitive) args[i] = Convert.ChangeType(args[i], parameters[i].ParameterType);
            try
            {
                object result = m.Invoke(m.IsStatic ? null : target, args);
                if (result is IEnumerator e && name == "Start") ((MonoBehaviour)target).StartCoroutine(e);
                return result;
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            catch (ArgumentException e) { Report(e); }
            return null;
        }

        static void Report(Exception e)
        {
            Errors.Add(e);
            Out.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }
}
