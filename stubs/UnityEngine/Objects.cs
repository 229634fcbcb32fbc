// Stand-in for the Unity engine (not on these machines, not rebuilt): objects, components and behaviours,
// with only the members that this game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>
        /// Destroys at once here, unlike Unity, which removes the object only after the current
        /// frame's update loop.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) Destroy(child.gameObject);
                foreach (Behaviour b in go.GetComponents<Behaviour>()) b.enabled = false;
                foreach (Component c in go.GetComponents<Component>()) Destroy(c);
                go.transform.parentTransform?.children.Remove(go.transform);
                Engine.Objects.Remove(go);
            }
            else if (o is Component component)
            {
                if (component is Behaviour b) b.enabled = false;
                component.gameObject.components.Remove(component);
            }
            o.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        /// <summary>
        /// Unlike Unity, which skips inactive objects and reads a name with a slash as a path, this
        /// matches the whole name against every listed object.
        /// </summary>
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(go => go.name == name);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Unity calls Awake and OnEnable of a new behaviour during AddComponent; this stub calls
        /// neither, and Start comes with the next Step.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) Engine.Send(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;

        /// <summary>Turning a behaviour off sends it OnDisable, as destroying it does.</summary>
        public bool enabled
        {
            get => on;
            set
            {
                // Turning a behaviour on sends no OnEnable here, unlike Unity.
                if (on && !value) Engine.Send(this, "OnDisable", null);
                on = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>A new parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Transform GetChild(int index) => children[index];

        public void Translate(Vector3 translation) => position += Turn(translation, localRotation.eulerAngles.z);

        public void Rotate(Vector3 eulers)
        {
            Vector3 now = localRotation.eulerAngles + eulers;
            localRotation = Quaternion.Euler(now.x, now.y, now.z);
        }

        Vector3 TransformPoint(Vector3 p)
        {
            Vector3 inParent = Turn(new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z), localRotation.eulerAngles.z) + localPosition;
            return parent == null ? inParent : parent.TransformPoint(inParent);
        }

        Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Turn((parent == null ? p : parent.InverseTransformPoint(p)) - localPosition, -localRotation.eulerAngles.z);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        static Vector3 Turn(Vector3 v, float degrees)
        {
            float a = degrees * MathF.PI / 180, cos = MathF.Cos(a), sin = MathF.Sin(a);
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }
    }
}
