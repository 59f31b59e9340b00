// Stand-in for Unity's player loop: object registry, messages, lifecycle, coroutines, Invoke, triggers, Instantiate and the host's stepping API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour mb, string name, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static Dictionary<(int, int), (Collider2D a, Collider2D b)> touching = new Dictionary<(int, int), (Collider2D a, Collider2D b)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<Type, MethodInfo[]> loops = new Dictionary<Type, MethodInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
        internal static double now, levelStart;
        internal static int suspend, frame;
        internal static bool inFrame;
        internal static string pendingScene;

        public static void Reset()
        {
            foreach (var go in objects.ToArray()) Remove(go);
            objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); touching.Clear();
            now = levelStart = 0; suspend = frame = 0; inFrame = false; pendingScene = null;
            DG.Tweening.TweenRunner.Clear();
            PlayerPrefs.cache = null;
            Resources.registry.Clear();
            Input.mousePosition = Vector3.zero;
            Input.touches = new Touch[0];
            Application.quitRequested = false;
        }

        public static void Step()
        {
            inFrame = true;
            frame++;
            // Time advances a fixed 0.02 seconds per step and FixedUpdate runs exactly once per
            // step, unlike Unity, where frame time varies and FixedUpdate may run zero or several
            // times a frame.
            now = frame * 0.02;
            var all = Behaviours();
            Starts(all);
            Each(all, 1);
            Triggers();
            Starts(all);
            Each(all, 2);
            // A yielded value other than WaitForSeconds, an unfinished Coroutine or a nested
            // IEnumerator resumes on the next step, so WaitForEndOfFrame waits a whole frame here,
            // while Unity resumes it at the end of the same frame.
            foreach (var c in routines.ToArray())
            {
                if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; routines.Remove(c); }
                else if (c.frame != frame && now + 1e-6 >= c.wake && !(c.wait is Coroutine w && !w.done)) Advance(c);
            }
            foreach (var i in invokes.Where(i => now + 1e-6 >= i.at).ToList())
            {
                invokes.Remove(i);
                if (i.mb) Send(i.mb, i.name);
            }
            DG.Tweening.TweenRunner.Tick(Time.deltaTime);
            Each(all, 3);
            while (doomed.Count > 0)
            {
                var list = doomed.ToArray();
                doomed.Clear();
                foreach (var o in list) Kill(o);
            }
            inFrame = false;
            if (pendingScene != null)
            {
                var s = pendingScene;
                pendingScene = null;
                SceneManager.Load(s);
            }
        }

        public static void Run(float seconds)
        {
            double end = now + seconds - 1e-6;
            while (now < end && !Application.quitRequested) Step();
        }

        public static GameObject Find(string nameOrPath)
        {
            GameObject hit = null;
            foreach (var go in objects)
                if (Match(go, nameOrPath))
                {
                    if (go.activeInHierarchy) return go;
                    // Unlike Unity's GameObject.Find, which returns only active objects, this
                    // returns the first inactive match when no active one exists.
                    if (hit == null) hit = go;
                }
            return hit;
        }

        public static void PointerDown(GameObject go)
        {
            Input.mousePosition = Camera.ToScreen(go.transform.position);
            Message(go, "OnMouseDown", null, true);
            Bubble<IPointerDownHandler>(go, h => h.OnPointerDown(new PointerEventData()));
        }

        public static void PointerUp(GameObject go)
        {
            Message(go, "OnMouseUp", null, true);
            Message(go, "OnMouseUpAsButton", null, true);
            Bubble<IPointerUpHandler>(go, h => h.OnPointerUp(new PointerEventData()));
            Bubble<IPointerClickHandler>(go, h => h.OnPointerClick(new PointerEventData()));
        }

        public static void Drag(GameObject go, Vector3 worldPoint)
        {
            Input.mousePosition = Camera.ToScreen(worldPoint);
            Message(go, "OnMouseDrag", null, true);
            Bubble<IDragHandler>(go, h => h.OnDrag(new PointerEventData()));
        }

        public static GameObject MakePrefab(GameObject go)
        {
            Mark(go);
            go.transform.SetParent(null, false);
            return go;
        }

        static void Mark(GameObject go)
        {
            go.prefab = true;
            objects.Remove(go);
            foreach (var k in go.kids) Mark(k);
        }

        static void Bubble<T>(GameObject go, Action<T> call)
        {
            for (; !ReferenceEquals(go, null); go = go.up)
            {
                var hs = go.comps.Where(c => c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)).Cast<T>().ToArray();
                if (hs.Length == 0) continue;
                foreach (var h in hs) Guard(() => call(h));
                return;
            }
        }

        internal static bool Match(GameObject go, string path)
        {
            if (go.name == path) return true;
            var parts = path.Split('/');
            for (int i = parts.Length - 1; i >= 0; i--, go = go.up)
                if (ReferenceEquals(go, null) || go.name != parts[i]) return false;
            return true;
        }

        internal static List<T> Live<T>()
        {
            var list = new List<T>();
            foreach (var go in objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (go is T g) list.Add(g);
                foreach (var c in go.comps) if (c is T t) list.Add(t);
            }
            return list;
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects) foreach (var c in go.comps) if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        static void Starts(List<MonoBehaviour> all)
        {
            foreach (var mb in all)
                if (mb.live && mb.awoken && !mb.started && !mb.destroyed) { mb.started = true; Call(mb, Loop(mb, 0), null); }
        }

        static void Each(List<MonoBehaviour> all, int k)
        {
            foreach (var mb in all) if (mb.live && mb.started && !mb.destroyed && Loop(mb, k) is MethodInfo m) Call(mb, m, null);
        }

        static MethodInfo Loop(MonoBehaviour mb, int k)
        {
            if (mb.loop == null)
            {
                var type = mb.GetType();
                if (!loops.TryGetValue(type, out mb.loop)) loops[type] = mb.loop = new[] { "Start", "FixedUpdate", "Update", "LateUpdate" }.Select(n => Method(type, n)).ToArray();
            }
            return mb.loop[k];
        }

        internal static void Refresh(GameObject go)
        {
            if (suspend > 0 || go.prefab || go.destroyed) return;
            foreach (var c in go.comps.ToArray())
            {
                if (!(c is Behaviour b) || c.destroyed) continue;
                bool act = go.activeInHierarchy && !go.dying;
                var mb = b as MonoBehaviour;
                if (act && mb != null && !mb.awoken) { mb.awoken = true; Send(mb, "Awake"); act = go.activeInHierarchy && !go.dying; }
                bool want = act && b.on && !c.destroyed;
                if (want != b.live)
                {
                    b.live = want;
                    if (mb != null) Send(mb, want ? "OnEnable" : "OnDisable");
                }
            }
            foreach (var k in go.kids.ToArray()) Refresh(k);
        }

        internal static object Send(Component target, string name, object arg = null) => Call(target, Method(target.GetType(), name), arg);

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        static object Call(Component target, MethodInfo m, object arg)
        {
            if (m == null) return null;
            try
            {
                var r = m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (r is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
                return r;
            }
            catch (TargetInvocationException ex) { Report(ex.InnerException); return null; }
        }

        internal static void Message(GameObject go, string name, object arg, bool enabledOnly)
        {
            if (!go || !go.activeInHierarchy) return;
            foreach (var c in go.comps.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && (!enabledOnly || mb.on)) Send(mb, name, arg);
        }

        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Report(e); }
        }

        internal static void Report(Exception e)
        {
            var at = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
            // Script exceptions are written to standard output with only the first stack-trace
            // line, where Unity logs them to its own log with the full trace.
            Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + (string.IsNullOrEmpty(at) ? "" : " " + at));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            routines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            c.frame = frame;
            c.wait = null;
            try
            {
                while (c.stack.Count > 0)
                {
                    var e = c.stack.Peek();
                    if (!e.MoveNext()) { c.stack.Pop(); continue; }
                    var y = e.Current;
                    if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
                    if (y is WaitForSeconds w) c.wake = now + w.seconds;
                    else c.wait = y;
                    return;
                }
            }
            catch (Exception ex) { Report(ex); }
            c.done = true;
        }

        static void Triggers()
        {
            var cols = Live<Collider2D>().Where(c => c.enabled).Select(c => (c, s: c.World())).Where(x => x.s != null).ToList();
            var next = new Dictionary<(int, int), (Collider2D a, Collider2D b)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    var (a, sa) = cols[i];
                    var (b, sb) = cols[j];
                    // Pairs need no Rigidbody2D here, whereas Unity sends trigger messages only
                    // when at least one of the two objects has a Rigidbody2D.
                    if ((a.isTrigger || b.isTrigger) && !ReferenceEquals(a.go, b.go) && Shape.Overlap(sa, sb)) next[(a.id, b.id)] = (a, b);
                }
            foreach (var p in next)
            {
                string m = touching.ContainsKey(p.Key) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Message(p.Value.a.go, m, p.Value.b, false);
                Message(p.Value.b.go, m, p.Value.a, false);
            }
            foreach (var p in touching.Where(p => !next.ContainsKey(p.Key)).Select(p => p.Value).ToList())
            {
                if (p.a) Message(p.a.go, "OnTriggerExit2D", p.b, false);
                if (p.b) Message(p.b.go, "OnTriggerExit2D", p.a, false);
            }
            touching = next;
        }

        internal static void Destroy(Object obj)
        {
            if (obj && !doomed.Contains(obj)) doomed.Add(obj);
        }

        internal static void Kill(Object o)
        {
            if (!o) return;
            // Destroying a Transform does nothing and reports nothing in this stub, whereas Unity
            // logs an error and refuses.
            if (o is GameObject go)
            {
                Dying(go);
                Refresh(go);
                Destroyed(go);
                Remove(go);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is Behaviour b && b.live) { b.live = false; if (c is MonoBehaviour m) Send(m, "OnDisable"); }
                if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
                c.destroyed = true;
                c.go.comps.Remove(c);
            }
            else if (!(o is Component)) o.destroyed = true;
        }

        static void Dying(GameObject go)
        {
            go.dying = true;
            foreach (var k in go.kids) Dying(k);
        }

        static void Destroyed(GameObject go)
        {
            foreach (var c in go.comps.ToArray()) if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Send(mb, "OnDestroy");
            foreach (var k in go.kids.ToArray()) Destroyed(k);
        }

        static void Remove(GameObject go)
        {
            if (go.destroyed) return;
            go.up?.kids.Remove(go);
            go.up = null;
            Drop(go);
        }

        static void Drop(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (var c in go.comps) c.destroyed = true;
            foreach (var k in go.kids) Drop(k);
        }

        internal static void Unload()
        {
            foreach (var go in objects.Where(g => ReferenceEquals(g.up, null) && !g.keep).ToArray()) Kill(go);
            levelStart = now;
        }

        internal static void AfterLoad()
        {
            foreach (var go in objects.Where(g => ReferenceEquals(g.up, null)).ToArray()) Refresh(go);
        }

        internal static T Instantiate<T>(T original, Transform parent, Vector3? position, Quaternion rotation) where T : Object
        {
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) { var copy = original.Clone(); copy.name = original.name + "(Clone)"; return (T)copy; }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root;
            suspend++;
            try
            {
                root = CloneTree(src, map);
                foreach (var kv in map) if (kv.Key is Component c) CopyFields(c, kv.Value, map);
                root.name = src.name + "(Clone)";
                if (parent != null) root.transform.SetParent(parent, false);
                else if (position == null) root.transform.position = src.transform.position;
                if (position != null) { root.transform.position = position.Value; root.transform.rotation = rotation; }
            }
            finally { suspend--; }
            Refresh(root);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, self = src.self };
            if (src.transform is RectTransform) go.AddComponent<RectTransform>();
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.comps.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = go;
                go.comps.Add(n);
                map[c] = n;
            }
            foreach (var k in src.kids)
            {
                var kc = CloneTree(k, map);
                kc.up = go;
                go.kids.Add(kc);
            }
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map, int depth = 0)
        {
            foreach (var f in Fields(from.GetType())) f.SetValue(to, Copy(f.GetValue(from), map, depth));
        }

        static object Copy(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (v is Delegate d) return d.Target != null && map.TryGetValue(d.Target, out var t) ? Delegate.CreateDelegate(d.GetType(), t, d.Method) : d;
            if (depth > 7) return null;
            if (v is Array a)
            {
                var r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(Copy(a.GetValue(i), map, depth + 1), i);
                return r;
            }
            if (v is IList l)
            {
                var r = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l) r.Add(Copy(x, map, depth + 1));
                return r;
            }
            var n = Activator.CreateInstance(v.GetType(), true);
            CopyFields(v, n, map, depth + 1);
            return n;
        }

        static FieldInfo[] Fields(Type type)
        {
            if (fields.TryGetValue(type, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        && (Serialized(f.FieldType) || f.DeclaringType == typeof(Events.UnityEvent))) list.Add(f);
            return fields[type] = list.ToArray();
        }

        static bool Serialized(Type t) =>
            !typeof(Delegate).IsAssignableFrom(t) && (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || t.IsArray && Serialized(t.GetElementType())
            || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serialized(t.GetGenericArguments()[0])
            || t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"));

        internal static void InitFields(Component c)
        {
            foreach (var f in Fields(c.GetType()))
            {
                var t = f.FieldType;
                if (f.GetValue(c) != null || typeof(Object).IsAssignableFrom(t) || t.IsValueType) continue;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.GetConstructor(Type.EmptyTypes) != null) f.SetValue(c, Activator.CreateInstance(t));
            }
        }
    }
}
