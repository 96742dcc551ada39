// Stand-in for the UnityEngine API (Unity can't run here): objects, components, messages and the player loop.
// Only what the scripts call and what the host (example/) needs to drive them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Only GameObjects can be cloned in this stub, and a component passed here throws a cast
    /// error. Unity instead clones the component's object and returns the copied component.
    /// </summary>
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = ((GameObject) original).Copy(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool active = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here, and no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T) AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component) Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => (T) (object) GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public void SendMessage(string methodName) => Send(methodName, new object[0], true);

        public void SendMessage(string methodName, object value) => Send(methodName, new[] { value }, true);

        public void SendMessage(string methodName, SendMessageOptions options) =>
            Send(methodName, new object[0], options == SendMessageOptions.RequireReceiver);

        internal void Send(string methodName, object[] args, bool require)
        {
            bool received = false;
            foreach (var c in components.ToList())
            {
                var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
                if (m == null) continue;
                received = true;
                Engine.Invoke(c, m, args);
            }
            if (!received && require)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Engine.Find(name, true);

        internal GameObject Copy(Transform parent)
        {
            var copy = (GameObject) MemberwiseClone();
            copy.components = components.Select(c => c.Clone(copy)).ToList();
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.children = new List<Transform>();
            copy.transform.parent = parent;
            Engine.objects.Add(copy);
            foreach (var child in transform.children.ToList()) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Clone(GameObject owner)
        {
            // Fields are copied shallowly, so a reference to another part of the copied hierarchy
            // still points at the original. Unity remaps such references to the clones.
            var c = (Component) MemberwiseClone();
            c.gameObject = owner;
            if (c is Behaviour b) b.started = false;
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // The player loop, driven by the host one frame at a time.
    public static class Engine
    {
        public const float FrameTime = 1 / 60f;
        public static List<GameObject> objects = new List<GameObject>();
        public static Action<object> load;   // the host builds the scene named or numbered
        public static bool quit;
        internal static object pendingLevel;
        static int frameCount;
        static List<(MonoBehaviour owner, IEnumerator routine, float until, int frame)> routines = new();
        static HashSet<(Rigidbody, Collider)> touching = new();

        public static void Reset()
        {
            DropScene();
            PlayerPrefs.DeleteAll();
            Input.Clear();
            Input.mousePosition = new Vector3();
            pendingLevel = null;
            quit = false;
            Time.time = 0;
            Time.timeScale = 1;
            Application.platform = RuntimePlatform.LinuxPlayer;
        }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var body in Active<Rigidbody>()) Move(body);
            var behaviours = Active<Behaviour>();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b.gameObject.activeInHierarchy)) Call(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (r.frame == frameCount || Time.time < r.until) continue;
                routines.Remove(r);
                if (r.owner.gameObject.activeInHierarchy) Step(r.owner, r.routine);
            }
            Input.Clear();
            if (pendingLevel != null)
            {
                var level = pendingLevel;
                pendingLevel = null;
                DropScene();
                load(level);
            }
        }

        static void DropScene()
        {
            objects.Clear();
            routines.Clear();
            touching.Clear();
        }

        // A name, or a "parent/child" path; only active objects unless the host asks for all.
        public static GameObject Find(string path, bool activeOnly)
        {
            var parts = path.Split('/');
            return objects.FirstOrDefault(o => (o.activeInHierarchy || !activeOnly) && Matches(o, parts));
        }

        static bool Matches(GameObject o, string[] parts)
        {
            Transform t = o.transform;
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.gameObject.name != parts[i]) return false;
            return true;
        }

        internal static List<T> Active<T>() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static void Call(Behaviour b, string name)
        {
            var m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (m != null) Invoke(b, m, new object[0]);
        }

        internal static void Invoke(Component c, MethodInfo m, object[] args)
        {
            try
            {
                if (m.Invoke(c, args) is IEnumerator routine && c is MonoBehaviour mb) Step(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Report(c, m.Name, e.InnerException);
            }
        }

        static void Report(Component c, string method, Exception e) =>
            Console.WriteLine("exception in " + c.GetType().Name + "." + method + ": " + e.GetType().Name + ": " + e.Message);

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Report(owner, "coroutine", e);
                return;
            }
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            routines.Add((owner, routine, Time.time + wait, frameCount));
        }

        // Rigidbodies move by their velocity; entering a trigger's box sends OnTriggerEnter to the trigger's object.
        static void Move(Rigidbody body)
        {
            // Only the stored force changes velocity, and no gravity is applied, unlike a Unity
            // rigidbody with gravity on.
            body.velocity = body.velocity + body.force * (Time.deltaTime / body.mass);
            body.force = new Vector3();
            body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            var own = body.GetComponent<Collider>();
            if (own == null) return;
            foreach (var trigger in Active<Collider>().Where(c => c.isTrigger && c.gameObject != body.gameObject))
            {
                bool inside = trigger.Contains(body.transform.position);
                // Entry is judged by the body's position point alone, and only the trigger's
                // object is told. Unity tests overlapping shapes, tells both objects and sends
                // OnTriggerExit on leaving, which this stub never does.
                if (inside && touching.Add((body, trigger)))
                    trigger.gameObject.Send("OnTriggerEnter", new object[] { own }, false);
                else if (!inside)
                    touching.Remove((body, trigger));
            }
        }
    }
}
