// Stand-in for the Unity engine's player loop: object lifetime (Awake, OnEnable, Start, Update,
// LateUpdate, OnDisable, OnDestroy), coroutines, Invoke, Destroy at the end of the frame, scene
// loading, the player's tap, and the screen (changed texts printed after each command).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances time by exactly 1/60 s. In Unity, the frame time varies with the
        /// real frame rate.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
        static readonly Dictionary<UnityEngine.UI.Text, string> printed = new Dictionary<UnityEngine.UI.Text, string>();
        static readonly Dictionary<UnityEngine.UI.Text, (string, string)> shown = new Dictionary<UnityEngine.UI.Text, (string, string)>();
        static readonly List<UnityEngine.UI.Text> shownOrder = new List<UnityEngine.UI.Text>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;

        /// <summary>Builds the scene of the given name; set by the start.</summary>
        public static Action<string> SceneBuilder;
        public static string CurrentScene { get; private set; } = "";
        public static float Time { get; private set; }
        public static int FrameCount { get; private set; }
        public static bool Quit { get; set; }
        public static TextWriter Screen = Console.Out;
        /// <summary>Exceptions thrown by the game's code, logged as Unity would and kept for tests.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        // The player's tap: the frame it counts in, what it hit.
        internal static int TapFrame = -1;
        internal static GameObject TapWorldTarget;
        internal static bool TapOnUI;
        internal static string TapLabel;

        public static void Reset()
        {
            foreach (GameObject root in roots.ToList()) DestroyNow(root);
            roots.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            printed.Clear();
            shown.Clear();
            shownOrder.Clear();
            Errors.Clear();
            pendingScene = null;
            CurrentScene = "";
            Quit = false;
            TapFrame = -1;
            Time = 0;
            FrameCount = 0;
            Application.ResetDataPath();
            PlayerPrefs.Reload();
            UnityEngine.Random.Reseed();
        }

        // ---------- the hierarchy ----------
        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) => roots.Remove(go);
        public static List<GameObject> Roots() => roots.Where(r => r).ToList();
        public static List<GameObject> AllObjects() => Walk(Roots(), false);
        public static List<GameObject> Subtree(GameObject go) => Walk(new List<GameObject> { go }, false);
        static List<GameObject> ActiveSubtree(GameObject go) => Walk(new List<GameObject> { go }, true);
        /// <summary>The objects below the given ones, in hierarchy order; with onlyActive, not below an inactive one.</summary>
        static List<GameObject> Walk(List<GameObject> from, bool onlyActive)
        {
            List<GameObject> found = new List<GameObject>();
            Stack<Transform> stack = new Stack<Transform>();
            for (int i = from.Count - 1; i >= 0; i--) stack.Push(from[i].transform);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                found.Add(t.gameObject);
                for (int i = t.children.Count - 1; i >= 0; i--)
                    if (!onlyActive || t.children[i].gameObject.activeSelf) stack.Push(t.children[i]);
            }
            return found;
        }
        static List<GameObject> ActiveObjects() => Walk(roots.Where(r => r && r.activeSelf).ToList(), true);
        internal static IEnumerable<Object> FindAll(Type type, bool includeInactive)
        {
            foreach (GameObject go in AllObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.components.ToList())
                    if (type.IsInstanceOfType(c)) yield return c;
            }
        }
        public static List<Component> FindAllActive(Type type) => FindAll(type, false).OfType<Component>().ToList();
        public static GameObject FindActive(string name) => AllObjects().LastOrDefault(g => g.name == name && g.activeInHierarchy);

        // ---------- lifetime ----------
        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0);
            return methods[(type, name)] = m;
        }
        internal static MethodInfo FindMethod(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
                if (m != null) return m;
            }
            throw new MissingMethodException(type.Name, name);
        }
        static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) return;
            try
            {
                object result = m.Invoke(mb, null);
                if (result is IEnumerator routine) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }
        public static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.live && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.live = true;
                Call(mb, "OnEnable");
            }
        }
        static void Sleep(MonoBehaviour mb)
        {
            if (mb.live)
            {
                mb.live = false;
                Call(mb, "OnDisable");
            }
        }
        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Wake(mb);
        }
        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || !mb.gameObject.activeInHierarchy) return;
            if (mb.enabled) Wake(mb);
            else Sleep(mb);
        }
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            foreach (GameObject g in ActiveSubtree(go).ToList())
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (now) Wake(mb);
                    else
                    {
                        Sleep(mb);
                        StopAllCoroutines(mb);
                    }
                }
        }

        internal static void DestroyLater(Object target, float delay)
        {
            if (target is null) return;
            destroys.Add((target, Time + delay));
        }
        internal static void DestroyNow(Object target)
        {
            if (target is null || target.destroyed) return;
            if (target is GameObject go)
            {
                if (go.activeInHierarchy) SleepSubtree(go);
                foreach (GameObject g in Subtree(go).ToList())
                {
                    foreach (Component c in g.components.ToList()) DestroyComponent(c);
                    g.destroyed = true;
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (target is Transform t) DestroyNow(t.gameObject);
            else if (target is Component c)
            {
                if (c is MonoBehaviour mb) Sleep(mb);
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else target.destroyed = true;
        }
        static void SleepSubtree(GameObject go)
        {
            foreach (GameObject g in ActiveSubtree(go).ToList())
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) Sleep(mb);
        }
        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                StopAllCoroutines(mb);
                invokes.RemoveAll(i => i.owner == (object)mb);
                if (mb.awoken) Call(mb, "OnDestroy");
            }
            if (c is UnityEngine.UI.Text text) printed.Remove(text);
            c.destroyed = true;
        }

        // ---------- coroutines and Invoke ----------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.gameObject.activeInHierarchy)
            {
                Console.Error.WriteLine($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }
        static void Step(Coroutine co)
        {
            co.resumeFrame = -1;
            co.resumeAt = -1;
            co.waitingFor = null;
            co.endOfFrame = false;
            co.waitOp = null;
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Report(e);
                    Finish(co);
                    return;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) Finish(co);
                    continue;
                }
                switch (top.Current)
                {
                    case WaitForSeconds w:
                        co.resumeAt = Time + w.seconds;
                        return;
                    case WaitForEndOfFrame _:
                        co.endOfFrame = true;
                        return;
                    case Coroutine other when !other.done:
                        co.waitingFor = other;
                        return;
                    case Coroutine _: continue;
                    case IEnumerator nested:
                        co.stack.Push(nested);
                        continue;
                    case AsyncOperation op when !op.isDone:
                        co.waitOp = op;
                        return;
                    case AsyncOperation _: continue;
                    default:
                        co.resumeFrame = FrameCount + 1;
                        return;
                }
            }
        }
        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }
        static bool Ready(Coroutine co) =>
            (co.resumeFrame >= 0 && FrameCount >= co.resumeFrame) || (co.resumeAt >= 0 && Time >= co.resumeAt - 1e-5f)
            || (co.waitingFor != null && co.waitingFor.done) || (co.waitOp != null && co.waitOp.isDone);
        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == (object)owner).ToList()) Finish(co);
        }
        internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, Time + delay));

        /// <summary>True while a coroutine or an Invoke is still waiting.</summary>
        public static bool Busy => coroutines.Count > 0 || invokes.Count > 0 || destroys.Count > 0 || pendingScene != null;

        // ---------- the frame ----------
        public static void Frame()
        {
            FrameCount++;
            Time += FrameTime;
            DestroyDue();
            List<Component> components = ActiveObjects().SelectMany(g => g.components).ToList();
            List<MonoBehaviour> behaviours = components.OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour mb in behaviours)
                if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            foreach (MonoBehaviour mb in behaviours)
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed)
                {
                    Call(mb, "Update");
                    // Here OnGUI runs once per frame, right after each behaviour's Update. Unity
                    // calls OnGUI after LateUpdate, and can call it several times in one frame,
                    // once per GUI event.
                    Call(mb, "OnGUI");
                }
            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && !co.endOfFrame && Ready(co)) Step(co);
            foreach (Animator animator in components.OfType<Animator>())
                if (animator.enabled && !animator.destroyed) animator.Advance(FrameTime);
            foreach (MonoBehaviour mb in behaviours)
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Call(mb, "LateUpdate");
            foreach (var inv in invokes.ToList())
            {
                if (inv.due > Time + 1e-5f || !invokes.Contains(inv)) continue;
                invokes.Remove(inv);
                if (!inv.owner) continue;
                try { FindMethod(inv.owner.GetType(), inv.method).Invoke(inv.owner, null); }
                catch (TargetInvocationException e) { Report(e.InnerException); }
            }
            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && co.endOfFrame) Step(co);
            DestroyDue();
            Look();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject root in roots.ToList())
                    if (!root.keptOnLoad) DestroyNow(root);
                CurrentScene = scene;
                SceneBuilder?.Invoke(scene);
            }
        }

        static void DestroyDue()
        {
            foreach (var d in destroys.ToList())
                if (d.due <= Time + 1e-5f)
                {
                    destroys.Remove(d);
                    DestroyNow(d.target);
                }
        }

        /// <summary>Runs frames until nothing waits, or for maxSeconds of game time at most (at least one frame).</summary>
        public static void RunUntilIdle(float maxSeconds = 10f)
        {
            float end = Time + maxSeconds;
            do Frame(); while (Busy && Time < end && !Quit);
        }
        public static void RunFor(float seconds)
        {
            float end = Time + seconds;
            do Frame(); while (Time < end - 1e-5f && !Quit);
        }

        /// <summary>Whether a scene of that name is in the build; set by the start.</summary>
        public static Func<string, bool> SceneInBuild;
        internal static void LoadScene(string name)
        {
            // As Unity: a scene not in the build is not loaded, and the open one stays.
            if (SceneInBuild != null && !SceneInBuild(name))
            {
                Console.Out.WriteLine($"Scene '{name}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            pendingScene = name;
        }
        /// <summary>Opens a scene at once, as the game's first scene is opened.</summary>
        public static void OpenScene(string name)
        {
            pendingScene = null;
            CurrentScene = name;
            SceneBuilder?.Invoke(name);
        }

        /// <summary>The player's tap, counted in the next frame. A target with a collider is hit by the 2D raycast.</summary>
        public static void Tap(GameObject worldTarget, bool onUI, string label = null)
        {
            TapLabel = label;
            TapFrame = FrameCount + 1;
            TapWorldTarget = worldTarget;
            TapOnUI = onUI;
        }

        /// <summary>Notes each active Text whose text changed since it was last printed, with the value it shows now.</summary>
        static void Look()
        {
            foreach (GameObject go in ActiveObjects())
            {
                foreach (UnityEngine.UI.Text text in go.components.OfType<UnityEngine.UI.Text>())
                {
                    string value = text.text ?? "";
                    if (printed.TryGetValue(text, out string last) && last == value) continue;
                    if (!shown.ContainsKey(text)) shownOrder.Add(text);
                    shown[text] = (go.name, value);
                }
            }
        }

        /// <summary>Prints each Text shown since the last print whose text changed since it was last printed, with the last value it showed.</summary>
        public static void FlushScreen()
        {
            Look();
            foreach (UnityEngine.UI.Text text in shownOrder)
            {
                (string name, string value) = shown[text];
                if (printed.TryGetValue(text, out string last) && last == value) continue;
                if (!text.destroyed) printed[text] = value;
                if (value.Trim().Length > 0) Screen.WriteLine($"[{name}] {value}");
            }
            shown.Clear();
            shownOrder.Clear();
            Screen.Flush();
        }
    }
}
