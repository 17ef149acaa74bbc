// Stand-in for the Unity player's frame loop, the part the host drives: scene building, the
// life-cycle messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnApplicationQuit),
// coroutines, Invoke, trigger messages between box colliders, scene loading and quitting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly object NoArg = new object();
        internal static List<GameObject> Objects = new List<GameObject>();
        internal static List<Coroutine> Coroutines = new List<Coroutine>();
        internal static List<Pending> Invokes = new List<Pending>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static bool Building;
        public static bool Quitting { get; private set; }
        public static int ErrorCount { get; private set; }
        internal static Action<string> Output = Console.WriteLine;

        internal sealed class Pending
        {
            public readonly MonoBehaviour owner; public readonly string method; public float due; public readonly float rate;
            public Pending(MonoBehaviour owner, string method, float due, float rate) { this.owner = owner; this.method = method; this.due = due; this.rate = rate; }
        }

        // A clean engine: no objects, no pending work, time at zero, empty PlayerPrefs in memory.
        internal static void Reset()
        {
            Objects = new List<GameObject>();
            Coroutines = new List<Coroutine>();
            Invokes = new List<Pending>();
            touching = new HashSet<(Collider, Collider)>();
            Building = false; Quitting = false; ErrorCount = 0;
            Time.Reset();
            Application.Reset();
            Input.touches = Array.Empty<Touch>();
            // After a reset the screen size is fixed at 720 by 1280, where Unity reports the size
            // of the real display.
            Screen.width = 720;
            Screen.height = 1280;
            PlayerPrefs.Clear();
        }

        internal static void Log(string line, bool error)
        {
            if (error) ErrorCount++;
            Output?.Invoke(line);
        }

        // While a scene is built, its objects get no messages; EndScene then wakes them in creation
        // order, and Start runs before the first frame's Update.
        public static void BeginScene() => Building = true;
        public static void EndScene()
        {
            Building = false;
            Activated(Objects.Where(g => g.activeInHierarchy).ToList());
        }

        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform c in go.transform.children.ToList())
                foreach (var g in Subtree(c.gameObject)) yield return g;
        }

        internal static void Activated(IEnumerable<GameObject> objects)
        {
            if (Building) return;
            foreach (var go in objects.ToList())
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (go.activeInHierarchy) Wake(mb);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", NoArg); }
            if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", NoArg);
        }

        internal static void Deactivated(List<GameObject> objects)
        {
            foreach (var go in objects)
            {
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (mb.awoken && mb.enabled) Call(mb, "OnDisable", NoArg);
                    mb.StopAllCoroutines();
                }
            }
        }

        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        static MethodInfo[] Methods(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1));
                methods[(type, name)] = found = list.ToArray();
            }
            return found;
        }

        // Calls the method of that name, with the value where it takes one; an exception is logged
        // and the loop goes on, as in Unity. Returns whether the behaviour had such a method.
        internal static bool Call(MonoBehaviour mb, string name, object value)
        {
            var ms = Methods(mb.GetType(), name);
            MethodInfo m = value == NoArg
                ? ms.FirstOrDefault(x => x.GetParameters().Length == 0)
                : ms.FirstOrDefault(x => x.GetParameters().Length == 1 && (value == null || x.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                  ?? ms.FirstOrDefault(x => x.GetParameters().Length == 0);
            if (m == null) return false;
            try
            {
                if (m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator e) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
            return true;
        }

        internal static void Step(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { c.done = true; Debug.LogException(ex); return; }
                if (c.done) return;
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waitingFor = y;
                c.yieldedFrame = Time.frameCount;
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return;
            }
        }

        static bool Ready(Coroutine c)
        {
            if (c.yieldedFrame >= Time.frameCount) return false;
            switch (c.waitingFor)
            {
                case WaitForSeconds _: return Time.time >= c.resumeAt;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        static List<MonoBehaviour> Live() =>
            Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        // One frame: Start, Update, due Invokes, coroutines, LateUpdate, triggers, scene load.
        public static void Frame()
        {
            // A frame here never sends FixedUpdate, which Unity calls on its fixed time step.
            Time.Advance();
            foreach (var mb in Live())
                if (mb.enabled && !mb.started && mb.gameObject.activeInHierarchy) { mb.started = true; Call(mb, "Start", NoArg); }
            foreach (var mb in Live())
                if (mb.enabled && mb.started && mb.gameObject.activeInHierarchy) Call(mb, "Update", NoArg);
            foreach (var p in Invokes.Where(p => p.due <= Time.time).OrderBy(p => p.due).ToList())
            {
                if (p.rate > 0) p.due += p.rate; else Invokes.Remove(p);
                if (!p.owner.destroyed) Call(p.owner, p.method, NoArg);
            }
            foreach (var c in Coroutines.ToList())
                if (!c.done && Ready(c)) Step(c);
            Coroutines.RemoveAll(c => c.done);
            foreach (var mb in Live())
                if (mb.enabled && mb.started && mb.gameObject.activeInHierarchy) Call(mb, "LateUpdate", NoArg);
            // Trigger messages come after LateUpdate here, while in Unity they come from the
            // physics step, before Update. Unity also sends OnTriggerStay on each step, which this
            // stub never sends.
            Triggers();
            SceneManagement.SceneManager.LoadPending();
        }

        internal static void Quit()
        {
            if (Quitting) return;
            // Only OnApplicationQuit is sent. Unity then also destroys the scene's objects on quit
            // and sends OnDisable and OnDestroy, which this stub skips.
            foreach (var mb in Live()) Call(mb, "OnApplicationQuit", NoArg);
            PlayerPrefs.Save();
            Quitting = true;
        }

        // Destroys every object not kept by DontDestroyOnLoad, as a scene load does.
        internal static void UnloadScene()
        {
            var kept = Objects.Where(g => g.transform.root.gameObject.keptOnLoad).ToList();
            foreach (var go in Objects.Except(kept).ToList())
            {
                foreach (var mb in go.components.OfType<MonoBehaviour>())
                    if (go.activeInHierarchy && mb.awoken && mb.enabled) Call(mb, "OnDisable", NoArg);
                foreach (var mb in go.components.OfType<MonoBehaviour>())
                    if (mb.awoken) Call(mb, "OnDestroy", NoArg);
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
            }
            Objects = kept;
            Coroutines.RemoveAll(c => c.owner.destroyed);
            Invokes.RemoveAll(p => p.owner.destroyed);
        }

        // Every pair of enabled box colliders on active objects, one a trigger, whose world boxes
        // overlap gets OnTriggerEnter once and OnTriggerExit when they move apart.
        static void Triggers()
        {
            // Any overlapping pair of box colliders where one is a trigger counts, with or without
            // a Rigidbody. Unity sends trigger messages only when at least one of the two has a
            // Rigidbody. No other collider shape is checked.
            var cols = Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                    if ((cols[i].isTrigger || cols[j].isTrigger) && cols[i].Overlaps(cols[j])) now.Add((cols[i], cols[j]));
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Notify(pair, "OnTriggerEnter");
            // As in Unity, a pair that ends because a collider was disabled or its object
            // deactivated gets no OnTriggerExit.
            foreach (var pair in touching.Where(p => !now.Contains(p) && cols.Contains(p.Item1) && cols.Contains(p.Item2)).ToList())
                Notify(pair, "OnTriggerExit");
            touching = now;
        }

        static void Notify((Collider a, Collider b) pair, string message)
        {
            Tell(pair.a, pair.b, message);
            if (pair.b.gameObject.activeInHierarchy && pair.b.enabled) Tell(pair.b, pair.a, message);
        }

        static void Tell(Collider self, Collider other, string message)
        {
            var receivers = new List<GameObject> { self.gameObject };
            for (Transform t = self.transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<Rigidbody>() != null) { if (t.gameObject != self.gameObject) receivers.Add(t.gameObject); break; }
            foreach (var go in receivers)
                if (go.activeInHierarchy)
                    foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Call(mb, message, other);
        }
    }
}
