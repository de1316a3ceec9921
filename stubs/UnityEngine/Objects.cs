// A plain stand-in for the Unity engine, not the engine: objects, components, scripts and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        public virtual string name { get => _name; set => _name = value; }
        internal virtual bool dead => false;

        static bool IsNull(Object o) => (object)o == null || o.dead;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            // Destroying a component marks its whole game object in this stub, unlike Unity, where
            // Destroy on a component removes only that component.
            if (obj is GameObject go) Engine.destroyed.Add(go);
            else if (obj is Component c) Engine.destroyed.Add(c.gameObject);
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            // Only components are searched here, so asking for GameObject finds nothing, unlike
            // Unity, which returns the game objects themselves.
            var found = Engine.Active().SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();
            var array = Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return (Object[])array;
        }

        // Copies an object with its scripts' field values, places it, and returns the kind it was given.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            // Only the object's own components are copied and its children are not, unlike Unity,
            // which clones the whole hierarchy below the original.
            foreach (var c in source.components.Skip(1))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.Attach(copy);
                copy.components.Add(clone);
            }
            Engine.Wake();
            return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        bool gone;
        internal override bool dead => gone;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal void Remove() => gone = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.Attach(this);
            components.Add(c);
            if (!Engine.loading && c is MonoBehaviour mb && activeInHierarchy) Engine.Awake(mb);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public Renderer renderer => GetComponent<Renderer>();
        public Light light => GetComponent<Light>();
        public Animation animation => GetComponent<Animation>();
        public GUIText guiText => GetComponent<GUIText>();
        public GUITexture guiTexture => GetComponent<GUITexture>();

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(go => go.name == name);
        /// <summary>
        /// A tag that no object carries gives null here and nothing throws, unlike Unity, which
        /// throws when the tag is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(go => go.tag == tag);

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            if (activeInHierarchy)
                foreach (var script in components.OfType<MonoBehaviour>().ToList())
                {
                    var method = script.GetType().GetMethod(methodName, Engine.Any);
                    if (method == null) continue;
                    received = true;
                    var parameters = method.GetParameters();
                    object[] args = parameters.Length == 0 ? null
                        : new[] { value == null || parameters[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, parameters[0].ParameterType) };
                    Engine.Call(script, method, args);
                }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool dead => gameObject.dead;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal virtual void Attach(GameObject go) => gameObject = go;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            gameObject.SendMessage(methodName, value, options);

        public Renderer renderer => gameObject.renderer;
        public Light light => gameObject.light;
        public Animation animation => gameObject.animation;
        public GUIText guiText => gameObject.guiText;
        public GUITexture guiTexture => gameObject.guiTexture;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so turning it off or on runs no OnDisable or OnEnable, unlike Unity,
        /// where setting enabled calls them.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void Attach(GameObject go)
        {
            base.Attach(go);
            awoken = started = false;
        }

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        Transform _parent;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        // A child follows its parent's position only.
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        public Transform parent
        {
            get => _parent;
            set { var world = position; _parent = value; position = world; }
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
    }
}
