// Stand-in for the Unity engine: the base object, assets, and the small static services the scripts call.
using System;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        // True once the object has been destroyed at the end of a frame.
        internal virtual bool isDestroyed { get { return false; } }

        public static implicit operator bool(Object obj)
        {
            return !(obj is null) && !obj.isDestroyed;
        }

        // A destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.isDestroyed;
            bool bNull = b is null || b.isDestroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj)
        {
            // Given a component, this stub marks its whole GameObject for destruction, whereas
            // Unity's Destroy on a component removes only that component.
            GameObject target = obj as GameObject ?? (obj as Component)?.gameObject;
            if (target != null)
            {
                Engine.MarkForDestroy(target);
            }
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Engine.Copy(original as GameObject ?? (original as Component).gameObject);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (original is GameObject)
            {
                return copy as T;
            }
            return copy.GetComponent(original.GetType()) as T;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            T instance = new T();
            instance.name = "";
            return instance;
        }
    }

    // A blank placeholder picture: only its name.
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }

        public override string ToString() { return name; }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class Debug
    {
        // The player log: standard error.
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static int Abs(int i) { return Math.Abs(i); }
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
        public static int Max(int a, int b) { return Math.Max(a, b); }
    }

    public static class Random
    {
        /// <summary>
        /// The generator starts from seed 0, so every run repeats the same rolls until InitState is
        /// called; Unity starts from a varying seed.
        /// </summary>
        static System.Random generator = new System.Random(0);

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // The maximum is excluded; an empty range gives min.
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return generator.Next(min, max);
        }

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        // Set by the host for each frame.
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here and starts at 1080; Unity's Screen.height is read-only and reports the
        /// real window height.
        /// </summary>
        public static int height { get; set; } = 1080;
    }
}
