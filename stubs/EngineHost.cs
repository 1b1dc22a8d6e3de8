// Stand-in for the Unity engine's player loop: the host (the example or a test) calls Frame to run
// one frame (Awake/OnEnable, Start, NavMeshAgent steps, Update, due Invokes, coroutines,
// OnAnimatorMove/OnAnimatorIK, OnGUI, delayed Destroys), MakePrefab to keep an object out of the
// scene, and Click/PointerDown/PointerUp to play a user's taps. Reset starts a clean world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal class Pending { public MonoBehaviour owner; public string method; public float due; }

        internal static readonly List<GameObject> world = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static bool running;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static Event pendingClick;

        /// <summary>Empties the world as an unload does (OnDisable, then destroyed); time and the loaded scenes start over.</summary>
        public static void Reset()
        {
            foreach (GameObject g in Roots().ToList()) DestroyNow(g);
            foreach (GameObject g in world) MarkDestroyed(g);
            world.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear();
            running = false;
            Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0; Time.timeScale = 1;
            Event.current = null; pendingClick = null;
            SceneManagement.SceneManager.loaded.Clear();
            SceneManagement.SceneManager.loaded.Add(0);
            Application.logMessageReceived = null;
        }

        /// <summary>Takes an object out of the scene: no lifecycle calls, no search or physics query finds it.</summary>
        public static GameObject MakePrefab(GameObject g) { g.isPrefab = true; return g; }

        /// <summary>Runs frames of length dt for the given number of seconds.</summary>
        public static void Run(float seconds, float dt = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1e-5f; t += dt) Frame(dt);
        }

        /// <summary>
        /// Unlike Unity, a frame here calls no FixedUpdate or LateUpdate and sends no physics or
        /// trigger messages, so a trigger happens only when the host sends one, as the example does
        /// with SendMessage.
        /// </summary>
        public static void Frame(float dt = 1f / 60f)
        {
            running = true;
            Time.frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (GameObject g in Roots()) Wake(g);

            foreach (MonoBehaviour b in Live().Where(b => !b.started).ToList())
                if (IsLive(b)) { b.started = true; Call(b, "Start", null); }
            foreach (var a in Scene().SelectMany(g => g.components.OfType<AI.NavMeshAgent>()).ToList())
                if (a.enabled && a.gameObject.activeInHierarchy) a.Step(Time.deltaTime);
            foreach (MonoBehaviour b in Live().Where(b => b.started).ToList())
                if (IsLive(b)) Call(b, "Update", null);

            foreach (Pending p in invokes.Where(p => p.due <= Time.time).ToList())
            {
                invokes.Remove(p);
                if (p.owner) Call(p.owner, p.method, null);
            }
            foreach (Coroutine c in coroutines.ToList()) Step(c);

            foreach (Animator anim in Scene().SelectMany(g => g.components.OfType<Animator>()).ToList())
            {
                if (!anim.enabled || !anim.gameObject.activeInHierarchy) continue;
                foreach (MonoBehaviour b in anim.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (IsLive(b)) { Call(b, "OnAnimatorMove", null); Call(b, "OnAnimatorIK", 0); }
            }

            Event.current = pendingClick;
            pendingClick = null;
            // OnGUI runs once per frame here with at most one click event, while Unity calls it
            // several times a frame, once for layout, once for repaint and once for each input
            // event.
            foreach (MonoBehaviour b in Live().ToList()) if (IsLive(b)) Call(b, "OnGUI", null);
            Event.current = null;

            foreach (var d in destroys.Where(d => d.Value <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
            world.RemoveAll(g => g.destroyed);
        }

        /// <summary>A click at a GUI point (from the top left), seen by the next frame's OnGUI.</summary>
        public static void Click(float x, float y)
        {
            pendingClick = new Event { type = EventType.MouseDown, mousePosition = new Vector2(x, y) };
        }

        public static void PointerDown(GameObject target)
        {
            foreach (IPointerDownHandler h in target.components.OfType<IPointerDownHandler>().ToList())
                h.OnPointerDown(new PointerEventData());
        }

        public static void PointerUp(GameObject target)
        {
            foreach (IPointerUpHandler h in target.components.OfType<IPointerUpHandler>().ToList())
                h.OnPointerUp(new PointerEventData());
        }

        internal static IEnumerable<GameObject> Scene() { return world.Where(g => g.inScene).ToList(); }
        static IEnumerable<GameObject> Roots() { return Scene().Where(g => g.transform.parent == null); }
        static IEnumerable<MonoBehaviour> Live() { return Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(IsLive); }
        static bool IsLive(MonoBehaviour b) { return b && b.enabled && b.enableCalled && b.gameObject.activeInHierarchy; }

        internal static IEnumerable<MonoBehaviour> LiveBehaviours(GameObject g)
        {
            if (!g.activeInHierarchy) return Enumerable.Empty<MonoBehaviour>();
            return g.components.OfType<MonoBehaviour>().Where(b => b.enableCalled)
                .Concat(g.transform.children.SelectMany(c => LiveBehaviours(c.gameObject)));
        }

        /// <summary>Awake and OnEnable for an active object and its active children, as the engine does when one first shows.</summary>
        internal static void Wake(GameObject g)
        {
            if (!g.inScene) return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                if (g.activeInHierarchy) WakeOne(b);
            foreach (Transform c in g.transform.children.ToList())
                if (c.gameObject.activeInHierarchy) Wake(c.gameObject);
        }

        internal static void WakeOne(MonoBehaviour b)
        {
            if (!b.gameObject.inScene || !b.gameObject.activeInHierarchy) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
            if (b && b.enabled && !b.enableCalled && b.gameObject.activeInHierarchy) { b.enableCalled = true; Call(b, "OnEnable", null); }
        }

        internal static void Disable(MonoBehaviour b)
        {
            if (!b.enableCalled) return;
            b.enableCalled = false;
            coroutines.RemoveAll(c => c.owner == b);
            Call(b, "OnDisable", null);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject g)
            {
                foreach (MonoBehaviour b in LiveBehaviours(g).ToList()) Disable(b);
                MarkDestroyed(g);
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b && b.gameObject.activeInHierarchy) Disable(b);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform t in g.transform.children) MarkDestroyed(t.gameObject);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            c.frame = -1;
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (!c.owner || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); return; }
            if (c.frame == Time.frameCount || Time.time < c.waitUntil) return;
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                if (!top.MoveNext()) { c.stack.Pop(); continue; }
                c.frame = Time.frameCount;
                if (top.Current is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
                else if (top.Current is IEnumerator inner) { c.stack.Push(inner); continue; }
                return;
            }
            coroutines.Remove(c);
        }

        /// <summary>Calls a script's method by name, public or private, with no argument or one.</summary>
        internal static void Call(MonoBehaviour b, string name, object arg)
        {
            Type type = b.GetType();
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
            // An exception thrown by a script is rethrown out of Frame and stops the rest of that
            // frame, while Unity logs the exception and goes on with the other scripts.
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }
}
