// Stand-in for the Unity engine's player loop: the host steps frames; lifecycle, invokes and coroutines run in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        sealed class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float at, repeat;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<string> sceneOrder = new List<string>();
        static string pendingScene;
        static bool building;

        /// <summary>Exceptions the scripts threw; Unity logs them and goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static string CurrentScene { get; private set; }
        public static bool Running { get; internal set; } = true;
        static int Frame;

        /// <summary>Forgets every object, scene, invoke, coroutine and clock value: a fresh start for the host or a test.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToList()) Kill(go);
            objects.Clear(); invokes.Clear(); coroutines.Clear(); scenes.Clear(); sceneOrder.Clear(); Errors.Clear();
            pendingScene = null; CurrentScene = null; Running = true; Frame = 0;
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
            Input.EndFrame();
        }

        public static void RegisterScene(string name, Action build)
        {
            if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
            scenes[name] = build;
        }

        internal static void RequestScene(string name)
        {
            if (!scenes.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' is not registered");
            pendingScene = name;
        }

        /// <summary>Keeps an object out of every scene, as a prefab asset: it never wakes and is only cloned.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.isAsset = true;
            Forget(go);
            return go;
        }

        static void Forget(GameObject go)
        {
            objects.Remove(go);
            foreach (var child in go.transform.children) Forget(child.gameObject);
        }

        /// <summary>Advances the clock by one frame of dt seconds and runs the frame in Unity's order.</summary>
        public static void Step(float dt)
        {
            if (pendingScene != null) LoadPending();
            // The frame length dt comes from the host rather than a clock, whereas Unity measures
            // the real time that has passed.
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var mb in Behaviours().Where(b => b.live && !b.started))
            {
                mb.started = true;
                Safe(mb, "Start", null);
            }
            // No FixedUpdate or physics step runs in this loop, unlike Unity's, which runs them on
            // a fixed timestep before Update.
            foreach (var mb in Behaviours().Where(b => b.live && b.enabled)) Safe(mb, "Update", null);
            foreach (var inv in invokes.Where(i => i.at <= Time.time).ToList())
            {
                if (!invokes.Contains(inv)) continue;
                if (inv.target.destroyed) { invokes.Remove(inv); continue; }
                if (inv.repeat > 0) inv.at += inv.repeat; else invokes.Remove(inv);
                Safe(inv.target, inv.method, null);
            }
            foreach (var co in coroutines.ToList())
                if (!co.done && co.waiting()) Advance(co);
            foreach (var mb in Behaviours().Where(b => b.live && b.enabled)) Safe(mb, "LateUpdate", null);
            Input.EndFrame();
            Frame++;
        }

        static void LoadPending()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var go in objects.Where(o => o.transform.parent == null && o.scene != null).ToList()) DestroyTree(go);
            CurrentScene = name;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            foreach (var go in objects.Where(o => o.transform.parent == null && o.scene == name).ToList()) Wake(go);
            int index = sceneOrder.IndexOf(name);
            // The index passed here is the scene's position in registration order, whereas Unity
            // passes its build-settings index.
            foreach (var mb in Behaviours().Where(b => b.live)) Safe(mb, "OnLevelWasLoaded", new object[] { index });
        }

        internal static List<GameObject> Live() { return objects.Where(o => !o.destroyed).ToList(); }

        /// <summary>Every object of the loaded scenes, active or not, in creation order.</summary>
        public static List<GameObject> Objects { get { return Live(); } }

        static List<MonoBehaviour> Behaviours()
        {
            return Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static void Adopt(GameObject go, string scene)
        {
            go.scene = scene;
            objects.Add(go);
            foreach (var child in go.transform.children) Adopt(child.gameObject, scene);
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToList())
                foreach (var g in Tree(child.gameObject)) yield return g;
        }

        /// <summary>Awake (once) then OnEnable for every script that has just become active in the hierarchy.</summary>
        internal static void Wake(GameObject root)
        {
            if (building || root.isAsset || !objects.Contains(root)) return;
            foreach (var go in Tree(root))
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (go.activeInHierarchy && !mb.live) WakeOne(mb);
        }

        internal static void WakeOne(MonoBehaviour mb)
        {
            if (building || !objects.Contains(mb.gameObject)) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Safe(mb, "Awake", null);
            }
            if (!mb.live && mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed)
            {
                mb.live = true;
                Safe(mb, "OnEnable", null);
            }
        }

        internal static void Sleep(GameObject root)
        {
            foreach (var go in Tree(root))
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (mb.live)
                    {
                        mb.live = false;
                        StopCoroutines(mb);
                        Safe(mb, "OnDisable", null);
                    }
        }

        internal static void DestroyTree(GameObject root)
        {
            root.transform.parent?.children.Remove(root.transform);
            foreach (var go in Tree(root).ToList()) Kill(go);
        }

        static void Kill(GameObject go)
        {
            foreach (var c in go.components.ToList()) Kill(c);
            go.destroyed = true;
            objects.Remove(go);
        }

        internal static void Kill(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.live) Safe(mb, "OnDisable", null);
                mb.live = false;
                StopCoroutines(mb);
                invokes.RemoveAll(i => i.target == mb);
                if (mb.awoken) Safe(mb, "OnDestroy", null);
            }
            c.destroyed = true;
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
        {
            invokes.Add(new Invocation { target = target, method = method, at = Time.time + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(i => i.target == target && i.method == method);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                co.done = true;
                return co;
            }
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines.Where(c => c.owner == owner).ToList())
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(e); moved = false; co.stack.Clear(); }
                if (co.done) return;
                if (!moved) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                int frame = Frame;
                // Any yielded value other than these four resumes on the next frame, whereas Unity
                // resumes WaitForEndOfFrame later in the same frame and resumes an AsyncOperation
                // only once it finishes.
                if (y is WaitForSeconds w) { float at = Time.time + w.seconds; co.waiting = () => Time.time >= at; }
                else if (y is WWW www) co.waiting = () => www.isDone;
                else if (y is Coroutine other) co.waiting = () => other.done;
                else co.waiting = () => Frame > frame;
                return;
            }
            co.done = true;
            coroutines.Remove(co);
        }

        static MethodInfo Find(Type type, string name, int argc)
        {
            MethodInfo best = null;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name)
                    {
                        int n = m.GetParameters().Length;
                        if (n == argc) return m;
                        if (best == null && (n == 0 || m.GetParameters().Skip(argc).All(p => p.IsOptional))) best = m;
                    }
            return best;
        }

        internal static bool Has(MonoBehaviour mb, string name) { return Find(mb.GetType(), name, 0) != null || Find(mb.GetType(), name, 1) != null; }

        /// <summary>Calls a script's method by name, public or private, as Unity's messages and invokes do.</summary>
        public static object Call(MonoBehaviour mb, string name, object[] args)
        {
            var m = Find(mb.GetType(), name, args?.Length ?? 0);
            if (m == null) throw new MissingMethodException(mb.GetType().Name, name);
            return Invoke(mb, m, args);
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            var ps = m.GetParameters();
            var actual = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
                actual[i] = args != null && i < args.Length ? args[i] : ps[i].DefaultValue;
            try { return m.Invoke(mb, actual); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Runs a message the script may lack; what it throws is logged, as Unity does.</summary>
        static void Safe(MonoBehaviour mb, string name, object[] args)
        {
            if (mb.destroyed) return;
            var m = Find(mb.GetType(), name, args?.Length ?? 0);
            if (m == null) return;
            try { Invoke(mb, m, args); }
            catch (Exception e) { Report(e); }
        }

        public static void Report(Exception e)
        {
            Errors.Add(e);
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }
    }
}
