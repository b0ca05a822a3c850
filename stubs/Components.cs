// Stand-in for the Unity engine: components that only keep their values. No physics, rendering or animation.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; }
    }

    // Keeps its velocity and the sum of the forces added; nothing moves by itself.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public Vector2 force { get; set; }

        public void AddForce(Vector2 added)
        {
            force = force + added;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float value) ? value : 0f; }

        internal override Component CopyState()
        {
            Animator copy = new Animator();
            copy.enabled = enabled;
            return copy;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool enabled { get; set; } = true;
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
    }

    public static class Physics2D
    {
        // Nothing collides in the stand-in, so there is nothing to ignore.
        public static void IgnoreCollision(Collider2D a, Collider2D b)
        {
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}
