// Stand-in for the Unity engine: objects, components and transforms, with the activation
// rules of Unity (Awake and OnEnable at activation, OnDisable at deactivation).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideAndDontSave = 61 }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    /// <summary>
    /// The min and max are dropped in this stub; Unity's RangeAttribute keeps them in its min and
    /// max fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        public HideFlags hideFlags;

        static bool Alive(Object o) => !(o is null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) && Alive(b) ? ReferenceEquals(a, b) : !Alive(a) && !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override string ToString() => name;

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            var t = (target as GameObject ?? ((Component)target).gameObject).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.kept = true;
        }
        /// <summary>
        /// Only a GameObject can be copied here: a component throws InvalidCastException, while
        /// Unity copies the component's whole object and returns the copy's component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Clone((GameObject)(Object)original);
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type) => Engine.Active(type).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Active(typeof(T)).Cast<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        /// <summary>
        /// Any string is taken as a tag in this stub, while Unity raises an error when a tag not
        /// defined in the project is assigned.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; internal set; }
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            this.components.Add(transform);
            Engine.objects.Add(this);
            foreach (var type in components) AddComponent(type);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Propagate(!was);
        }

        internal void Propagate(bool on)
        {
            foreach (var c in components.ToArray())
            {
                if (activeInHierarchy != on) return;
                if (c is Behaviour b) { if (on) b.Activate(); else b.Deactivate(); }
            }
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.activeSelf && activeInHierarchy == on) child.gameObject.Propagate(on);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            Engine.InitSerialized(c, 0);
            if (c is RectTransform rect)
            {
                rect.TakeOver(transform);
                components[components.IndexOf(transform)] = rect;
                transform = rect;
                return rect;
            }
            components.Add(c);
            if (activeInHierarchy && c is Behaviour b) b.Activate();
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() => GetComponent(typeof(T)) is T c ? c : default;
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        /// <summary>
        /// The object's own component is returned even when the object is inactive, while Unity
        /// returns components only from active objects unless told to include inactive ones.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            if (GetComponent(typeof(T)) is T c) return c;
            foreach (var child in transform.children)
                if (child.gameObject.activeInHierarchy && child.gameObject.GetComponentInChildren<T>() is T found) return found;
            return default;
        }

        /// <summary>
        /// Components without the method are skipped silently here; Unity by default logs an error
        /// when no component receives the message.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.OfType<MonoBehaviour>().ToArray()) Engine.Send(c, methodName, value);
        }

        /// <summary>
        /// Only a whole name matches here; Unity's Find also takes a slash-separated path through
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        // awoken: Awake has run; live: enabled on an active object (OnEnable has run); started: Start has run.
        internal bool awoken, live, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (!value) Disable();
                else if (awoken && gameObject.activeInHierarchy) Enable();
            }
        }

        internal void Activate()
        {
            if (!awoken) { awoken = true; Engine.Send(this, "Awake"); }
            if (isEnabled && gameObject.activeInHierarchy && !destroyed) Enable();
        }

        internal void Deactivate()
        {
            Disable();
            Engine.routines.ForEach(r => { if (ReferenceEquals(r.owner, this)) r.done = true; });
        }

        void Enable()
        {
            if (live) return;
            live = true;
            Engine.Send(this, "OnEnable");
        }

        void Disable()
        {
            if (!live) return;
            live = false;
            Engine.Send(this, "OnDisable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs on scaled time; a pending Invoke survives SetActive(false) and ends with the component.
        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Engine.clock + time });
        public void CancelInvoke() => Engine.invokes.RemoveAll(p => ReferenceEquals(p.target, this));
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(p => ReferenceEquals(p.target, this) && p.method == methodName);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => Engine.StartRoutine(this, (IEnumerator)Engine.Find(GetType(), methodName).Invoke(this, null), methodName);
        // Stops only the coroutines started by this name.
        public void StopCoroutine(string methodName) => Engine.routines.ForEach(r => { if (ReferenceEquals(r.owner, this) && r.name == methodName) r.done = true; });
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        Quaternion localRot = Quaternion.identity;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion localRotation { get => localRot; set => localRot = value.normalized; }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Transform GetChild(int index) => children[index];

        internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            set
            {
                if (parent == null) { localPosition = value; return; }
                var p = Quaternion.Inverse(parent.rotation) * (value - parent.position);
                var s = parent.lossyScale;
                localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => parent == null ? localRot : parent.rotation * localRot;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Transform parent { get => parentTransform; set => SetParent(value); }

        // Keeps the world position and rotation, as Unity does by default.
        public void SetParent(Transform newParent)
        {
            var pos = position;
            var rot = rotation;
            bool was = gameObject.activeInHierarchy;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = pos;
            // The local scale is kept as it was, while Unity also adjusts it so that the world
            // scale stays the same.
            rotation = rot;
            if (was != gameObject.activeInHierarchy) gameObject.Propagate(!was);
        }

        internal void Attach(Transform newParent)
        {
            parentTransform = newParent;
            newParent.children.Add(this);
        }

        internal void TakeOver(Transform old)
        {
            localPosition = old.localPosition;
            localRot = old.localRot;
            localScale = old.localScale;
            parentTransform = old.parentTransform;
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(old)] = this;
            children = old.children;
            foreach (var child in children) child.parentTransform = this;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRot * Quaternion.Euler(xAngle, yAngle, zAngle);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
