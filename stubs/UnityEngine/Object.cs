// Stand-in for the Unity engine (not Unity itself): objects, components and the hierarchy,
// with only the members that the game's scripts and example/ call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        public virtual string name { get { return _name; } set { _name = value; } }

        internal virtual bool gone { get { return false; } }

        // A destroyed or missing object tests false, and equals null, as in Unity.
        public static implicit operator bool(Object o) { return !(o is null) && !o.gone; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Only a GameObject can be cloned here, and any other object throws; Unity also clones a
        /// component, returning the copy's matching component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject src = original as GameObject;
            if (src == null) throw new NotSupportedException("the stand-in instantiates GameObjects only");
            var map = new Dictionary<object, object>();
            var made = new List<(Component from, Component to)>();
            GameObject go = Clone(src, null, map, made);
            go.name = src.name + "(Clone)";
            foreach (var (from, to) in made) CopyFields(from, to, map);
            foreach (var (_, to) in made) Host.Awake(to);
            return go as T;
        }

        static GameObject Clone(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> made)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.active = src.active;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.SetParentRaw(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.comps)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType());
                go.Attach(n);
                map[c] = n;
                made.Add((c, n));
            }
            foreach (Transform ch in src.transform.children) Clone(ch.gameObject, go.transform, map, made);
            return go;
        }

        // Engine components keep all their state; a script keeps its public fields (what Unity serializes).
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A script's private fields are left at their defaults here, even ones marked
                    // SerializeField, which Unity would copy.
                    if (!engine && !f.IsPublic) continue;
                    object v = f.GetValue(from);
                    if (v is Array a) v = a.Clone();
                    else if (v != null && map.TryGetValue(v, out object m)) v = m;
                    f.SetValue(to, v);
                }
            }
        }

        public static void Destroy(Object obj) { Host.Destroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool active = true;
        internal bool destroyed;
        internal bool kept;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Host.Add(this);
        }

        internal override bool gone { get { return destroyed; } }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            comps.Add(c);
            return c;
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>()
        {
            foreach (Component c in comps) if (c is T t) return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = (T)Attach(new T());
            Host.Awake(c);
            return c;
        }

        // The first active object of that name, in creation order.
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Host.all)
                if (!g.destroyed && g.name == name && g.activeInHierarchy) return g;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool gone { get { return gameObject is null || gameObject.destroyed; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Vector3 lossyScale
        {
            get { return _parent == null ? localScale : Scale(_parent.lossyScale, localScale); }
        }

        // Children move and scale with their parent.
        public Vector3 position
        {
            // No rotation is kept or applied here, unlike Unity, where the world position also
            // turns with the parents' rotation.
            get { return _parent == null ? localPosition : _parent.position + Scale(_parent.lossyScale, localPosition); }
            set
            {
                if (_parent == null) { localPosition = value; return; }
                Vector3 s = _parent.lossyScale;
                Vector3 d = value - _parent.position;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, s.z == 0f ? 0f : d.z / s.z);
            }
        }

        // Setting the parent keeps the world position, as Unity does.
        public Transform parent
        {
            get { return _parent; }
            // Only the world position is kept here. localScale is left unchanged, so the world
            // scale follows the new parent, whereas Unity also keeps the world scale and rotation.
            set { Vector3 p = position; SetParentRaw(value); position = p; }
        }

        public Transform root { get { return _parent == null ? this : _parent.root; } }

        internal void SetParentRaw(Transform p)
        {
            if (_parent != null) _parent.children.Remove(this);
            _parent = p;
            if (p != null) p.children.Add(this);
        }

        // A direct child by name, active or not.
        public Transform Find(string n)
        {
            // A name with slashes is not read as a path here, unlike Unity.
            foreach (Transform c in children) if (!c.gameObject.destroyed && c.gameObject.name == n) return c;
            return null;
        }

        static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
    }
}
