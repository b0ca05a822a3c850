// Stand-in for the Unity engine: the world, the frame loop, timers, coroutines and scene loading.
// The host (the example and the tests) drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        class Timer
        {
            public double due;
            public int minFrame;
            public long order;
            public MonoBehaviour owner;
            public Action action;
        }

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static long timerCount;
        static string pendingScene;

        // Game time in seconds and the number of frames run.
        public static double time { get; private set; }
        public static int frameCount { get; private set; }
        public static string activeScene { get; private set; } = "";

        // The host registers one builder per scene name; LoadScene runs it.
        public static void RegisterScene(string name, Action builder)
        {
            builders[name] = builder;
        }

        // Starts afresh in the named scene, as the first scene of a run: no OnLevelWasLoaded.
        public static void Begin(string sceneName)
        {
            Input.Clear();
            pendingScene = null;
            time = 0;
            Load(sceneName, false);
        }

        // Takes an object and its children out of the scene, to be copied in by Instantiate.
        public static void KeepAsPrefab(GameObject prefab)
        {
            foreach (GameObject part in Tree(prefab))
            {
                part.isPrefab = true;
                objects.Remove(part);
            }
        }

        // Runs one frame: Starts, Updates, the clock with its due timers, then destroys, a scene load and
        // the one-frame key states.
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            bool startedAny = true;
            while (startedAny)
            {
                startedAny = false;
                foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                    startedAny = true;
                }
            }
            // Only Start and Update are ever called by this loop; unlike Unity, no FixedUpdate,
            // LateUpdate, OnEnable or OnDisable is sent to any behaviour.
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && !behaviour.isDestroyed)
                {
                    behaviour.Call("Update");
                }
            }
            time += deltaTime;
            RunTimers();
            foreach (GameObject target in toDestroy.ToList())
            {
                foreach (GameObject part in Tree(target))
                {
                    Destroyed(part);
                    objects.Remove(part);
                }
                target.transform.SetParent(null);
            }
            toDestroy.Clear();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene, true);
            }
            Input.EndFrame();
        }

        // The objects of the active scene, in creation order.
        public static IEnumerable<GameObject> Objects()
        {
            return objects.ToList();
        }

        internal static void RequestLoad(string sceneName)
        {
            if (!builders.ContainsKey(sceneName))
            {
                // An unknown scene name throws here, while Unity only logs an error and goes on
                // without loading anything.
                throw new ArgumentException("Scene '" + sceneName + "' has no builder");
            }
            pendingScene = sceneName;
        }

        static void Load(string sceneName, bool notify)
        {
            foreach (GameObject old in objects)
            {
                Destroyed(old);
            }
            objects.Clear();
            toDestroy.Clear();
            timers.Clear();
            activeScene = sceneName;
            builders[sceneName]();
            if (notify)
            {
                foreach (MonoBehaviour behaviour in Behaviours())
                {
                    // The level argument is always 0 in this stub, whereas Unity passes the build
                    // index of the scene just loaded.
                    CallMethod(behaviour, "OnLevelWasLoaded", 0, true);
                }
            }
        }

        // Its behaviours get OnDestroy, then it counts as destroyed.
        static void Destroyed(GameObject part)
        {
            foreach (MonoBehaviour behaviour in part.components.OfType<MonoBehaviour>())
            {
                behaviour.Call("OnDestroy");
            }
            part.destroyed = true;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        internal static IEnumerable<GameObject> Active()
        {
            return objects.Where(o => !o.destroyed && o.activeInHierarchy).ToList();
        }

        static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToList())
            {
                foreach (GameObject part in Tree(child.gameObject))
                {
                    yield return part;
                }
            }
        }

        internal static void Add(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        internal static void MarkForDestroy(GameObject target)
        {
            if (!toDestroy.Contains(target))
            {
                toDestroy.Add(target);
            }
        }

        internal static void Schedule(MonoBehaviour owner, float seconds, Action action, int minFrame = 0)
        {
            timers.Add(new Timer { due = time + seconds, minFrame = minFrame, order = timerCount++, owner = owner, action = action });
        }

        // Runs a coroutine to its next yield and schedules the step after it.
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext())
            {
                return;
            }
            if (routine.Current is WaitForSeconds wait)
            {
                Schedule(owner, wait.seconds, () => Step(owner, routine));
            }
            else
            {
                Schedule(owner, 0f, () => Step(owner, routine), frameCount + 1);
            }
        }

        static void RunTimers()
        {
            while (true)
            {
                Timer next = timers.Where(t => t.due <= time + 0.0001 && t.minFrame <= frameCount)
                    .OrderBy(t => t.due).ThenBy(t => t.order).FirstOrDefault();
                if (next == null)
                {
                    return;
                }
                timers.Remove(next);
                // Only a destroyed owner skips its timer here, so an Invoke or coroutine of an
                // inactive object or disabled behaviour still runs; Unity stops an object's
                // coroutines when that object is deactivated.
                if (!next.owner.isDestroyed)
                {
                    next.action();
                }
            }
        }

        // Copies an object with its components and children into the scene; references inside the copied
        // tree point to the copy.
        internal static GameObject Copy(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map, original.name + "(Clone)");
            List<MonoBehaviour> behaviours = map.Values.OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Only a field holding a single Object is pointed at the copy; an Object
                        // kept in an array or list still refers to the original, unlike Unity,
                        // which remaps references inside serialized collections too.
                        if (field.GetValue(behaviour) is Object value && map.TryGetValue(value, out Object replacement))
                        {
                            field.SetValue(behaviour, replacement);
                        }
                    }
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                // Awake is called on every copied behaviour, even when the copy or a parent is
                // inactive, while Unity puts off Awake until the object first becomes active.
                behaviour.Call("Awake");
            }
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, string name)
        {
            GameObject copy = new GameObject(name, true);
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            foreach (Component component in source.components)
            {
                Component state = component.CopyState();
                copy.Attach(state);
                map[component] = state;
            }
            copy.transform.SetParent(parent);
            foreach (Transform child in source.transform.children.ToList())
            {
                CopyTree(child.gameObject, copy.transform, map, child.name);
            }
            return copy;
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (!methods.TryGetValue((type, name, parameters), out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                }
                methods[(type, name, parameters)] = found;
            }
            return found;
        }

        // Calls a method by name, private or public, with the value when it takes one, else without.
        internal static bool CallMethod(object target, string name, object value, bool hasValue)
        {
            MethodInfo method = hasValue ? FindMethod(target.GetType(), name, 1) : null;
            object[] arguments = null;
            if (method != null)
            {
                Type parameter = method.GetParameters()[0].ParameterType;
                arguments = new[] { value is IConvertible && parameter.IsPrimitive ? Convert.ChangeType(value, parameter) : value };
            }
            else
            {
                method = FindMethod(target.GetType(), name, 0);
            }
            if (method == null)
            {
                return false;
            }
            try
            {
                object result = method.Invoke(target, arguments);
                if (result is IEnumerator routine && target is MonoBehaviour owner)
                {
                    owner.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // Applied at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.RequestLoad(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }
    }
}
