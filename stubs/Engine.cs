// Stand-in for the Unity engine, not Unity itself: the object model, messages, coroutines, invokes
// and the frame loop that the scripts rely on, plus the host hooks (Host) that the example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        // A destroyed object equals null, as the singletons expect after a scene load.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj, float t = 0) => Engine.doomed.Add((obj, Engine.clock + t));
        public static void DontDestroyOnLoad(Object target) => ((target as GameObject) ?? ((Component)target).gameObject).keep = true;
        /// <summary>
        /// Only GameObjects can be copied here: a component passed in fails the cast, while Unity
        /// copies the component's object and returns the copy's component.
        /// </summary>
        public static Object Instantiate(Object original) => Instantiate(original, ((GameObject)original).transform.position, ((GameObject)original).transform.rotation);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Engine.hold = true;
            GameObject clone = ((GameObject)original).Clone();
            clone.name += "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.hold = false;
            Engine.AwakeAll();
            return clone;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Active().SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool keep, self = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

        /// <summary>
        /// Unlike Unity, switching an object off calls no OnEnable or OnDisable and leaves its
        /// coroutines running.
        /// </summary>
        public void SetActive(bool value)
        {
            self = value;
            Engine.AwakeAll();
        }

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(g => g.tag == tag).ToArray();
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => transform.GetComponentsInChildren<T>();
        public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

        internal Component Add(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            c.Created();
            Engine.AwakeAll();
            return c;
        }

        /// <summary>
        /// Unity by default logs an error when no script on the object has the method; here nothing
        /// is reported.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                Engine.Call(b, methodName, value);
        }

        // Copies this object, its components' public fields and its children.
        internal GameObject Clone()
        {
            var g = new GameObject(name) { tag = tag, layer = layer, self = self };
            foreach (var c in components)
            {
                var copy = c is Transform ? g.transform : g.Add(c.GetType());
                // Fields are copied as they are, so a public reference to an object inside the
                // copied tree still points into the original; Unity points such references at the
                // copy.
                foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    f.SetValue(copy, f.GetValue(c));
            }
            foreach (var child in transform.children.ToArray())
                child.gameObject.Clone().transform.SetParent(g.transform, false);
            return g;
        }

        internal string Path() => transform.parent == null ? name : transform.parent.gameObject.Path() + "/" + name;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public AudioSource audio => GetComponent<AudioSource>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
        public Renderer renderer => GetComponent<Renderer>();

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T c)
                    return c;
            return default;
        }

        public T[] GetComponentsInChildren<T>() =>
            gameObject.components.OfType<T>().Concat(transform.children.SelectMany(t => t.GetComponentsInChildren<T>())).ToArray();

        internal virtual void Created() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation;
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        // Children follow the parent's position and scale, so a negative x scale mirrors them.
        public Vector3 position
        {
            // Only the parents' positions and scales count here; Unity also turns the offset by
            // the parents' rotation.
            get => parent == null ? localPosition : parent.position + Vector3.Scale(localPosition, parent.lossyScale);
            set
            {
                if (parent == null)
                    localPosition = value;
                else
                {
                    Vector3 d = value - parent.position, s = parent.lossyScale;
                    localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
                }
            }
        }

        /// <summary>
        /// The rotation here is only the object's own, with none of the parents' rotation added in
        /// as in Unity.
        /// </summary>
        public Quaternion rotation { get => localRotation; set => localRotation = value; }
        public Vector3 right => new Vector3(Mathf.Cos(localRotation.eulerAngles.z * Mathf.Deg2Rad), Mathf.Sin(localRotation.eulerAngles.z * Mathf.Deg2Rad), 0);
        public void Rotate(Vector3 eulerAngles) => localRotation.eulerAngles += eulerAngles;

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            if (worldPositionStays)
                position = world;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));

        public void StopAllCoroutines()
        {
            foreach (var c in Engine.routines.Where(c => c.owner == this))
                c.done = true;
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.Invocation(this, methodName, Engine.clock + time, repeatRate));
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        public bool IsInvoking() => Engine.invokes.Any(i => i.owner == this);
        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int frame;
        internal double until;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    static class Engine
    {
        internal sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double at;
            internal float rate;
            internal Invocation(MonoBehaviour owner, string method, double at, float rate) { this.owner = owner; this.method = method; this.at = at; this.rate = rate; }
        }

        const double Eps = 1e-6;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static double clock, real;
        internal static int frame, scene = -1;
        internal static object pending;
        internal static bool hold;

        internal static IEnumerable<GameObject> Active() => objects.ToArray().Where(g => g && g.activeInHierarchy);
        static IEnumerable<MonoBehaviour> Scripts() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(b => b && b.enabled);

        // Messages are found by name, private ones too; a missing one is skipped. Script errors are logged.
        internal static object Call(MonoBehaviour b, string name, object arg = null)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            if (m == null)
                return null;
            var p = m.GetParameters();
            try
            {
                // A string argument is converted to the method's parameter type; Unity's
                // SendMessage passes the value unchanged.
                return m.Invoke(b, p.Length == 0 ? null : new[] { arg is string s && p[0].ParameterType != typeof(string) ? Convert.ChangeType(s, p[0].ParameterType, CultureInfo.InvariantCulture) : arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + " in " + key.Item1 + "." + name + ": " + e.InnerException.Message);
                return null;
            }
        }

        internal static void AwakeAll()
        {
            if (hold)
                return;
            foreach (var b in Active().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        // Runs to the first yield at once.
        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                c.done = !c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                c.done = true;
            }
            c.frame = frame;
            c.until = clock + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
        }

        static bool Due(Coroutine c) => !c.done && c.owner && frame > c.frame && clock >= c.until - Eps && !(c.routine.Current is Coroutine inner && !inner.done);

        internal static void Frame()
        {
            frame++;
            clock += Time.deltaTime;
            real += 1 / 60.0;
            AwakeAll();
            foreach (var b in Scripts().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in Scripts().Where(b => b.started))
                Call(b, "Update");
            foreach (var c in routines.ToArray())
                if (Due(c))
                    Step(c);
            routines.RemoveAll(c => c.done || !c.owner);
            invokes.RemoveAll(i => !i.owner);
            foreach (var i in invokes.ToArray())
                if (invokes.Contains(i) && clock >= i.at - Eps)
                {
                    if (i.rate < 0)
                        invokes.Remove(i);
                    i.at += i.rate;
                    Call(i.owner, i.method);
                }
            foreach (var b in Scripts().Where(b => b.started))
                Call(b, "LateUpdate");
            Input.before = new HashSet<KeyCode>(Host.keys);
            // Physics and triggers run after LateUpdate here; in Unity they come before Update.
            Physics();
            Visibility();
            foreach (var d in doomed.ToArray())
                if (clock >= d.at - Eps)
                {
                    doomed.Remove(d);
                    Kill(d.obj);
                }
            if (pending != null)
                Load(pending);
        }

        static void Physics()
        {
            foreach (var body in Active().SelectMany(g => g.components.OfType<Rigidbody2D>()))
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            var colliders = Colliders().ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            // Only the trigger's own object gets OnTriggerEnter2D, with no Rigidbody2D needed and
            // no Exit or Stay messages; Unity sends the message to both objects and needs a
            // Rigidbody2D on one of them.
            foreach (var t in colliders.Where(c => c.isTrigger))
                foreach (var o in colliders.Where(o => o.gameObject != t.gameObject && t.bounds.Intersects(o.bounds)))
                    if (now.Add((t, o)) && !touching.Contains((t, o)))
                        t.gameObject.SendMessage("OnTriggerEnter2D", o);
            touching = now;
        }

        internal static IEnumerable<Collider2D> Colliders() => Active().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled);

        // Renderers tell their object when they come into or leave the main camera's view.
        static void Visibility()
        {
            Camera cam = Camera.main;
            if (cam == null)
                return;
            float h = cam.orthographicSize, w = h * Screen.width / Screen.height;
            Vector3 p = cam.transform.position;
            foreach (var r in Active().SelectMany(g => g.components.OfType<Renderer>()).ToArray())
            {
                Vector3 q = r.transform.position;
                // A renderer counts as seen when its position lies within the camera's half-size
                // plus 0.5; Unity tests the renderer's bounds.
                bool visible = Mathf.Abs(q.x - p.x) < w + 0.5f && Mathf.Abs(q.y - p.y) < h + 0.5f;
                if (visible != r.visible)
                {
                    r.visible = visible;
                    r.gameObject.SendMessage(visible ? "OnBecameVisible" : "OnBecameInvisible");
                }
            }
        }

        static void Kill(Object o)
        {
            if (!o)
                return;
            // No OnDestroy message is sent, unlike Unity.
            o.destroyed = true;
            if (o is Component c)
                c.gameObject.components.Remove(c);
            if (o is GameObject g)
            {
                foreach (var t in g.transform.children.ToArray())
                    Kill(t.gameObject);
                g.components.ForEach(x => x.destroyed = true);
                g.transform.SetParent(null, false);
                objects.Remove(g);
            }
        }

        // Destroys all but the objects kept by DontDestroyOnLoad, then builds the scene.
        internal static void Load(object name)
        {
            pending = null;
            int index = name is int i ? i : scenes.FindIndex(s => s.name == (string)name);
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("Scene '" + name + "' is not in the build");
                return;
            }
            foreach (var g in objects.ToArray().Where(g => g.transform.parent == null && !g.keep))
                Kill(g);
            scene = index;
            hold = true;
            scenes[index].build();
            hold = false;
            AwakeAll();
        }
    }

    /// <summary>
    /// Hooks for the host program (the example), not Unity API: scenes in build order, loading,
    /// frames, held keys, touches and the screen print.
    /// </summary>
    public static class Host
    {
        public static string[] layers = { "Default" };
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool quit;

        public static void Scene(string name, Action build) => Engine.scenes.Add((name, build));
        public static void Load(string name) => Engine.Load(name);
        public static void Frame() => Engine.Frame();

        // Takes a prefab out of the scene: it is only copied.
        public static GameObject Asset(GameObject prefab)
        {
            Engine.objects.Remove(prefab);
            return prefab;
        }

        public static void Pointer(string name, bool down)
        {
            var e = new EventSystems.PointerEventData();
            foreach (var c in GameObject.Find(name).components)
            {
                if (down && c is EventSystems.IPointerDownHandler d)
                    d.OnPointerDown(e);
                if (!down && c is EventSystems.IPointerUpHandler u)
                    u.OnPointerUp(e);
            }
        }

        public static string Show()
        {
            var s = new StringBuilder("scene " + Application.loadedLevelName + "\n");
            foreach (var g in Engine.Active())
                foreach (var c in g.components)
                {
                    string path = " " + g.Path() + ": ", line = c switch
                    {
                        UI.Text t => "text" + path + t.text,
                        UI.Image i => "image" + path + (i.sprite ? i.sprite.name : "none"),
                        UI.Button b => "button" + path + (b.interactable ? "on" : "off"),
                        Animator a => "anim" + path + string.Join(" ", a.values.Select(v => v.Key + "=" + v.Value).Prepend(a.state).Where(v => v != "")),
                        AudioSource a => "audio" + path + (a.clip ? a.clip.name : "none") + " volume=" + a.volume.ToString("0.##", CultureInfo.InvariantCulture)
                            + (a.mute ? " mute" : " sound") + (a.isPlaying ? " playing" : " stopped"),
                        Renderer r => string.Format(CultureInfo.InvariantCulture, "at{0}{1:0.##} {2:0.##}", path, r.transform.position.x, r.transform.position.y),
                        _ => null
                    };
                    if (line != null)
                        s.AppendLine(line);
                }
            foreach (var p in PlayerPrefs.all)
                s.AppendLine("pref " + p.Key + " = " + p.Value);
            return s.ToString();
        }
    }
}
