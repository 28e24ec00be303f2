// Stand-in for the Unity engine, not Unity itself: objects, components, the transform hierarchy,
// cloning, and Engine, the host's side (register and load scenes, step a frame), written from what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject is cloned here: given a component, the cast gives null and the
            // copy fails, while Unity clones the component's GameObject and returns the copied
            // component.
            var clone = Engine.Clone(original as GameObject, null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone as T;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Engine.Clone(original as GameObject, parent) as T;
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject can be destroyed here, at the end of the Step; Unity also accepts
            // a component and removes just that one.
            Engine.destroy.Add((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake waits for the next Step here, while Unity sends it at once when the GameObject
            // is active.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent here, unlike Unity.
            activeSelf = value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, due = Engine.time + time, repeat = repeatRate, run = () => Engine.Send(this, methodName) });
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        // Host's: the local place stays when the parent changes.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                // Unity's parent setter keeps the world position instead.
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Parent scale plays no part here, unlike Unity.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }
    }

    // The host's side: scenes by name, one frame of 1/50 s a Step.
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static bool quit;
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending;
        internal static double time;
        internal static List<GameObject> destroy = new List<GameObject>();
        internal static List<Timer> timers = new List<Timer>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Timer
        {
            public MonoBehaviour owner;
            public double due;
            public float repeat;
            public Action run;
        }

        public static void Register(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void Load(string name)
        {
            foreach (var g in objects)
            {
                g.destroyed = true;
            }
            objects.Clear();
            timers.Clear();
            touching.Clear();
            destroy.Clear();
            scene = name;
            scenes[name]();
        }

        public static void Step()
        {
            Each(b => { if (!b.awoken) { b.awoken = true; Send(b, "Awake"); } });
            Each(b => { if (b.enabled && !b.started) { b.started = true; Send(b, "Start"); } });
            if (Time.timeScale > 0)
            {
                Each(b => { if (b.enabled && b.started) Send(b, "FixedUpdate"); });
                Physics();
            }
            Each(b => { if (b.enabled && b.started) Send(b, "Update"); });
            time += Time.deltaTime;
            foreach (var t in timers.Where(t => t.due <= time + 1e-6).ToList())
            {
                if (t.repeat > 0) t.due += t.repeat; else timers.Remove(t);
                t.run();
            }
            foreach (var g in destroy)
            {
                g.transform.parent = null;
                Remove(g);
            }
            destroy.Clear();
            timers.RemoveAll(t => t.owner.gameObject.destroyed);
            if (pending != null)
            {
                Load(pending);
                pending = null;
            }
            Input.click = false;
            Input.key = null;
        }

        static void Each(Action<MonoBehaviour> message)
        {
            foreach (var g in objects.ToList())
            {
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (g.activeInHierarchy) message(b);
                }
            }
        }

        // Rigidbody2D.MovePosition lands here; circle triggers send OnTriggerEnter2D to both sides when they start to overlap.
        static void Physics()
        {
            var colliders = new List<Collider2D>();
            foreach (var g in objects.Where(g => g.activeInHierarchy))
            {
                var body = g.GetComponent<Rigidbody2D>();
                if (body?.target != null) g.transform.position = body.target.Value;
                if (body != null) body.target = null;
                colliders.AddRange(g.components.OfType<Collider2D>());
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    // Any two circles trigger when they overlap, without Unity's need for
                    // isTrigger or a Rigidbody2D.
                    if (Vector2.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter2D", b);
                    foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter2D", a);
                }
            }
            touching = now;
        }

        static void Remove(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (var child in g.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        internal static void Send(MonoBehaviour b, string name, object arg = null)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                methods[key] = method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new[] { arg }, null);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
                // A yield of anything but WaitForSeconds, from a coroutine started in Awake, Start
                // or Update, resumes later in this same Step, while Unity waits for the next
                // frame.
                timers.Add(new Timer { owner = owner, due = time + wait, run = () => Resume(owner, routine) });
            }
        }

        // The whole hierarchy with its components' fields; references into the original point at the clone's counterpart.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            var root = Copy(original, parent, map);
            foreach (var b in map.Values.OfType<MonoBehaviour>())
            {
                for (var type = b.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(b) is Object o && map.TryGetValue(o, out var counterpart)) f.SetValue(b, counterpart);
                    }
                }
            }
            return root;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            g.transform.parent = parent;
            g.transform.localPosition = original.transform.localPosition;
            g.transform.localRotation = original.transform.localRotation;
            g.transform.localScale = original.transform.localScale;
            map[original] = g;
            map[original.transform] = g.transform;
            foreach (var c in original.components)
            {
                // MemberwiseClone copies every field, the awoken and started flags too, so a clone
                // of a behaviour that has already run never gets Awake or Start, and lists and
                // arrays stay shared; Unity runs both on clones and gives them their own
                // serialized arrays.
                var copy = c.Copy();
                copy.gameObject = g;
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in original.transform.children.ToList())
            {
                Copy(child.gameObject, g.transform, map);
            }
            return g;
        }
    }
}
