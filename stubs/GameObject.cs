// Stand-in for the Unity engine: game objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; internal set; } = true;
        internal bool destroyed;
        internal bool isPrefab;

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            AddComponent<Transform>();
            Engine.Add(this);
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            tag = "Untagged";
            if (inScene)
            {
                Engine.Add(this);
            }
        }

        internal override bool isDestroyed { get { return destroyed; } }

        public string tag { get; set; }

        public Transform transform { get { return (Transform)components[0]; } }

        // Active when it and every parent are active.
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (component is MonoBehaviour behaviour)
            {
                behaviour.Call("Awake");
            }
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c));
        }

        public void SetActive(bool value)
        {
            // Only the flag changes in this stub; Unity also calls OnEnable or OnDisable on the
            // affected behaviours.
            activeSelf = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public static GameObject Find(string name)
        {
            // The match is on the exact name only, while Unity's Find also accepts a path with '/'
            // through the hierarchy.
            return Engine.Active().FirstOrDefault(o => o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object has, or that is not defined, gives null in this stub, unlike
            // Unity, which throws for a tag not defined in the tag manager.
            return Engine.Active().FirstOrDefault(o => o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Active().Where(o => o.tag == tag).ToArray();
        }

        // Calls the method of that name on every component, with the value or without a parameter.
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component component in components.ToList())
            {
                received |= Engine.CallMethod(component, methodName, value, true);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public override string ToString() { return name; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        internal override bool isDestroyed { get { return gameObject == null || gameObject.destroyed; } }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // A copy of this component's state for Instantiate.
        internal virtual Component CopyState()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal bool Call(string methodName)
        {
            return Engine.CallMethod(this, methodName, null, false);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, time, () => Call(methodName));
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = Engine.FindMethod(GetType(), methodName, 0);
            return StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        // Runs to the first yield at once; the rest runs as the clock reaches each wait.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Step(this, routine);
            return new Coroutine();
        }

        // Fields that a copy keeps: public ones and those marked SerializeField.
        internal override Component CopyState()
        {
            MonoBehaviour copy = (MonoBehaviour)Activator.CreateInstance(GetType(), true);
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A public field marked NonSerialized is copied here as well, though Unity
                    // leaves such a field at its default in the copy.
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField), false))
                    {
                        // The value is copied by reference, so a list, array or plain serializable
                        // class field is shared with the original, while Unity gives the copy its
                        // own deserialized instance.
                        field.SetValue(copy, field.GetValue(this));
                    }
                }
            }
            copy.enabled = enabled;
            return copy;
        }
    }

    public class Coroutine
    {
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }

        internal float seconds;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        // Rotation is kept per object; a parent's rotation and scale do not carry to its children.
        public Quaternion rotation
        {
            get { return localRotation; }
            set { localRotation = value; }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        // The local position is kept, so it becomes relative to the new parent.
        public void SetParent(Transform newParent)
        {
            // Unity's SetParent with one argument keeps the world position and changes the local
            // one; this stub never does that.
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }

        // A direct child by name.
        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(c => c.name == name);
        }

        public int childCount { get { return children.Count; } }

        internal override Component CopyState()
        {
            Transform copy = new Transform();
            copy.localPosition = localPosition;
            copy.localScale = localScale;
            copy.localRotation = localRotation;
            return copy;
        }
    }
}
