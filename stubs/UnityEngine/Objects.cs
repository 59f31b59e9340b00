// Stand-in for Unity's UnityEngine core (Object, GameObject, Component, Transform, RectTransform, Behaviour, MonoBehaviour, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal readonly int id = ++nextId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object exists) => !ReferenceEquals(exists, null) && !exists.destroyed;
        public static bool operator ==(Object x, Object y) { bool nx = !x, ny = !y; return nx || ny ? nx && ny : ReferenceEquals(x, y); }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => id;
        public override string ToString() => name + " (" + GetType().FullName + ")";
        internal Object Clone() { var o = (Object)MemberwiseClone(); o.destroyed = false; return o; }

        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            while (go != null && !ReferenceEquals(go.up, null)) go = go.up;
            if (go != null) go.keep = true;
        }
        public static T FindObjectOfType<T>() where T : Object => Engine.Live<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live<T>().ToArray();
        public static T Instantiate<T>(T original) where T : Object => Engine.Instantiate(original, null, null, Quaternion.identity);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Engine.Instantiate(original, parent, null, Quaternion.identity);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Engine.Instantiate(original, null, position, rotation);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal readonly List<GameObject> kids = new List<GameObject>();
        internal GameObject up;
        internal bool self = true, prefab, keep, dying;

        public GameObject(string name)
        {
            this.name = name;
            comps.Add(new Transform { go = this });
            Engine.objects.Add(this);
        }
        public GameObject(string name, params Type[] components) : this(name) { foreach (var t in components) AddComponent(t); }

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform => (Transform)comps[0];
        public GameObject gameObject => this;
        public bool activeSelf => self;
        public bool activeInHierarchy => self && (ReferenceEquals(up, null) || up.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (self == value) return;
            self = value;
            Engine.Refresh(this);
        }
        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform))
                {
                    var old = transform;
                    comps[0] = new RectTransform { go = this, lp = old.lp, lr = old.lr, ls = old.ls };
                }
                return transform;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            Engine.InitFields(c);
            Engine.Refresh(this);
            return c;
        }
        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t) return t;
            return default;
        }
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(list, includeInactive);
            return list.ToArray();
        }
        void Collect<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            list.AddRange(comps.OfType<T>());
            foreach (var k in kids) k.Collect(list, includeInactive);
        }
        public T GetComponentInParent<T>()
        {
            for (var g = this; !ReferenceEquals(g, null); g = g.up)
            {
                var c = g.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && Engine.Match(g, name));
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public bool CompareTag(string tag) => go.CompareTag(tag);
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        [SerializeField] internal Vector3 lp;
        [SerializeField] internal Quaternion lr = Quaternion.identity;
        [SerializeField] internal Vector3 ls = Vector3.one;

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        /// <summary>
        /// Scale is multiplied per axis down the parent chain with no rotation taken into account,
        /// unlike Unity's lossyScale.
        /// </summary>
        public Vector3 lossyScale => parent == null ? ls : Vector3.Scale(parent.lossyScale, ls);
        /// <summary>
        /// Parent rotation is ignored here: world position is the parent's position plus the local
        /// position scaled by the parent's lossy scale, while Unity also rotates it by the parent's
        /// rotation.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? lp : parent.position + Vector3.Scale(parent.lossyScale, lp);
            set => lp = parent == null ? value : Div(value - parent.position, parent.lossyScale);
        }
        public Quaternion rotation
        {
            get => parent == null ? lr : parent.rotation * lr;
            set { var p = parent == null ? Quaternion.identity : parent.rotation; lr = new Quaternion(-p.x, -p.y, -p.z, p.w) * value; }
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        static Vector3 Div(Vector3 a, Vector3 s) => new Vector3(s.x == 0 ? a.x : a.x / s.x, s.y == 0 ? a.y : a.y / s.y, s.z == 0 ? a.z : a.z / s.z);

        public Transform parent { get => go.up?.transform; set => SetParent(value, true); }
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            go.up?.kids.Remove(go);
            go.up = parent?.go;
            go.up?.kids.Add(go);
            if (worldPositionStays) { position = p; rotation = r; ls = parent == null ? s : Div(s, parent.lossyScale); }
            Engine.Refresh(go);
        }
        public int childCount => go.kids.Count;
        public Transform GetChild(int index) => go.kids[index].transform;
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.go.kids.FirstOrDefault(k => k.name == part)?.transform;
                if (t == null) return null;
            }
            return t;
        }
        public IEnumerator GetEnumerator() => go.kids.Select(k => k.transform).ToList().GetEnumerator();
        /// <summary>
        /// A root object has no parent list here, so this throws instead of giving its index among
        /// the scene roots as Unity does.
        /// </summary>
        public int GetSiblingIndex() => go.up.kids.IndexOf(go);
        public void SetAsLastSibling()
        {
            // Root objects are left where they are, while Unity moves them to the end of the scene
            // roots.
            if (go.up == null) return;
            go.up.kids.Remove(go);
            go.up.kids.Add(go);
        }
    }

    public class RectTransform : Transform
    {
        [field: SerializeField] public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        [field: SerializeField] public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// Anchors are not modeled: this reads and writes localPosition x and y directly, while
        /// Unity measures from the anchor reference point.
        /// </summary>
        public Vector2 anchoredPosition { get => lp; set => lp = new Vector3(value.x, value.y, lp.z); }
    }

    public class Behaviour : Component
    {
        [SerializeField] internal bool on = true;
        internal bool live;
        public bool enabled
        {
            get => on;
            set { if (on == value) return; on = value; Engine.Refresh(go); }
        }
        public bool isActiveAndEnabled => on && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal System.Reflection.MethodInfo[] loop;
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.now + time));
        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal double wake;
        internal object wait;
        internal int frame;
        internal bool done;
    }

    public class AsyncOperation : YieldInstruction
    {
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
