// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members the game's scripts call. Engine runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static int lastId;
        internal int id = ++lastId;
        internal bool destroyed;
        public virtual string name { get; set; }
        public int GetInstanceID() { return id; }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return id; }

        static bool Dead(Object o) { return (object)o == null || o.destroyed; }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public static bool operator ==(Object a, Object b) { return (object)a == (object)b || Dead(a) && Dead(b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject go = original.Copy(null);
            foreach (GameObject g in go.Tree()) g.transform.position += position - original.transform.position;
            go.transform.rotation = rotation;
            Engine.WakeAll();
            return go;
        }

        public static void Destroy(Object obj, float t = 0) { Engine.doomed.Add(Tuple.Create(obj, Time.time + t)); }
        public static void DontDestroyOnLoad(Object target) { ((target as Component)?.gameObject ?? (GameObject)target).kept = true; }
        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> comps = new List<Component>();
        internal bool kept, inScene = true;

        public GameObject(string name)
        {
            this.name = name;
            // The Transform is not put in comps, so GetComponent<Transform>() gives null and
            // GetComponentsInChildren skips it. In Unity, the Transform is found like any other
            // component.
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public T GetComponent<T>() where T : Component { return comps.OfType<T>().FirstOrDefault(); }
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            comps.Add(c);
            Engine.WakeAll();
            return c;
        }

        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            if (!value) foreach (MonoBehaviour b in Live()) b.Disable();
            activeSelf = value;
            if (value) foreach (MonoBehaviour b in Live()) b.Enable();
        }

        public void SendMessage(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver) { SendMessage(method, null, options); }
        public void SendMessage(string method, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Send(method, value) && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
        }
        public void SendMessageUpwards(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool found = false;
            for (Transform t = transform; t != null; t = t.parent) found |= t.gameObject.Send(method, null);
            if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        bool Send(string method, object value)
        {
            bool found = false;
            foreach (MonoBehaviour b in comps.OfType<MonoBehaviour>().ToList()) found |= b.Call(method, value == null ? new object[0] : new[] { value });
            return found;
        }

        internal IEnumerable<GameObject> Tree() { return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree())).ToList(); }
        internal List<MonoBehaviour> Live() { return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList(); }

        internal GameObject Copy(Transform parent)
        {
            GameObject go = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, activeSelf = activeSelf };
            go.transform.position = transform.position;
            go.transform.rotation = transform.rotation;
            go.transform.SetParent(parent);
            foreach (Component c in comps) go.comps.Add(c.Clone(go));
            foreach (Transform t in transform.children) t.gameObject.Copy(go.transform);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            return gameObject.Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.comps.OfType<T>()).ToArray();
        }
        public void SendMessage(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(method, options); }
        public void SendMessageUpwards(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessageUpwards(method, options); }

        internal Component Clone(GameObject go)
        {
            // Fields are copied shallowly: arrays, lists and serializable objects stay shared with
            // the original, and references into the copied tree are not redirected to the clones.
            // Unity's Instantiate copies serialized values and redirects those references.
            Component c = (Component)MemberwiseClone();
            c.gameObject = go;
            c.id = ++lastId;
            c.awoken = c.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled here calls neither OnEnable nor OnDisable, unlike Unity.
        /// </summary>
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }
        public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine, null); }
        public void StartCoroutine(string method, object value) { Engine.StartRoutine(this, (IEnumerator)Method(method, 1).Invoke(this, new[] { value }), method); }
        public void StopCoroutine(string method) { Engine.routines.RemoveAll(r => r.owner == this && r.name == method); }

        MethodInfo Method(string name, int args)
        {
            return GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        internal bool Call(string name, params object[] args)
        {
            MethodInfo m = Method(name, args.Length);
            if (m == null) return false;
            try { m.Invoke(this, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }

        internal void Enable()
        {
            if (Engine.loading || !gameObject.inScene) return;
            if (!awoken) { awoken = true; Call("Awake"); }
            if (enabled) Call("OnEnable");
        }

        internal void Disable() { if (awoken && enabled) Call("OnDisable"); }
    }

    public class Transform : Component
    {
        /// <summary>
        /// This is a world position with no local counterpart, so moving a parent leaves its
        /// children in place. In Unity, children move with their parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;

        public Transform parent { get { return up; } }
        public Transform root { get { return up == null ? this : up.root; } }
        public int childCount { get { return children.Count; } }
        public void SetParent(Transform p)
        {
            if (up != null) up.children.Remove(this);
            up = p;
            if (p != null) p.children.Add(this);
        }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Matches only the exact name of a direct child; a path such as "a/b" is not followed,
        /// unlike Unity.
        /// </summary>
        public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }
        public Transform FindChild(string n) { return Find(n); }
        public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }
}
