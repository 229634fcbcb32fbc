// Stand-in for the Unity engine (not on these machines, not rebuilt): time, sound, particles, rendering,
// colliders, input, level loading and the frame loop. What a player would see or hear is printed, one line
// each, behind the time. The class Engine is the stand-in's own: stepping frames, the pointer and the scene
// loader, which Unity does itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// deltaTime is fixed at 0.02 here, unlike Unity, where it is the measured length of the
        /// last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("log " + message);
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
    }

    /// <summary>The stand-in's screen is in world units.</summary>
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Engine.Print("play " + name);
        public void Stop() => Engine.Print("stop " + name);
    }

    public class ParticleSystem : Component
    {
        public void Play() => Engine.Print("particles " + name + " play");
        public void Stop() => Engine.Print("particles " + name + " stop");
    }

    public class Renderer : Component
    {
        public int sortingOrder;
        public Material sharedMaterial = new Material();
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 offset) ? offset : new Vector2(0, 0);
        public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Stand-in only: the world and its frames, the pointer, and the loader that builds a scene by name.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static Action<string> SceneLoader;
        public static TextWriter Out = Console.Out;
        internal static string pendingLevel;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();
        static bool pointerDown, wasDown;
        static GameObject pressed;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wake;
        }

        public static void Print(string text) => Out.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:F2}] {1}", Time.time, text));

        public static void SetPointer(Vector3 position, bool down)
        {
            Input.mousePosition = position;
            pointerDown = down;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)MathF.Round(seconds / Time.deltaTime); i > 0; i--) Step();
        }

        public static void Step()
        {
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && b.enabled))
            {
                b.started = true;
                Send(b, "Start", null);
            }
            Triggers();
            PointerEvents();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.enabled)) Send(b, "Update", null);
            foreach (Routine r in routines.ToList())
            {
                if (!r.owner || !r.owner.gameObject) routines.Remove(r);
                else if (Time.time >= r.wake) Advance(r);
            }
            if (pendingLevel != null) Load();
        }

        static List<MonoBehaviour> Behaviours() => Objects.SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();

        /// <summary>Calls a message on one behaviour, private or public; one it lacks does nothing.</summary>
        internal static void Send(Component target, string method, object value)
        {
            if (!target || !target.gameObject) return;
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo m))
            {
                m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
                methods[(type, method)] = m;
            }
            try
            {
                m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (Exception e)
            {
                Print("exception in " + type.Name + "." + method + ": " + (e.InnerException ?? e).Message);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps) => Advance(new Routine { owner = owner, steps = steps });

        static void Advance(Routine r)
        {
            routines.Remove(r);
            try
            {
                if (!r.steps.MoveNext()) return;
            }
            catch (Exception e)
            {
                Print("exception in a coroutine of " + r.owner.GetType().Name + ": " + e.Message);
                return;
            }
            r.wake = Time.time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0.001f);
            routines.Add(r);
        }

        /// <summary>A pair fires when one is a trigger and their boxes overlap in x-y.</summary>
        static void Triggers()
        {
            List<BoxCollider> all = Objects.SelectMany(go => go.GetComponents<BoxCollider>()).Where(c => c.enabled).ToList();
            var now = new List<(BoxCollider, BoxCollider)>();
            // Unlike Unity, a pair fires here without a Rigidbody on either object, and boxes meet
            // whenever they overlap in x and y, whatever their z or rotation.
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && Holds(all[i], all[j].transform.position, Half(all[j]))) now.Add((all[i], all[j]));
            foreach ((BoxCollider a, BoxCollider b) in now)
            {
                string message = contacts.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                if (Live(a) && Live(b)) a.gameObject.SendMessage(message, b);
                if (Live(a) && Live(b)) b.gameObject.SendMessage(message, a);
            }
            contacts = new HashSet<(BoxCollider, BoxCollider)>(now);
        }

        static bool Live(Collider c) => c && c.gameObject && c.enabled;

        static Vector3 Half(BoxCollider c) => new Vector3(MathF.Abs(c.size.x * c.transform.localScale.x) / 2, MathF.Abs(c.size.y * c.transform.localScale.y) / 2);

        static bool Holds(BoxCollider c, Vector3 point, Vector3 margin)
        {
            Vector3 d = point - c.transform.position, half = Half(c);
            return MathF.Abs(d.x) < half.x + margin.x && MathF.Abs(d.y) < half.y + margin.y;
        }

        /// <summary>A press picks the nearest enabled collider under the pointer (smallest z; a tie goes to the one made last).</summary>
        static void PointerEvents()
        {
            if (pointerDown && !wasDown)
            {
                pressed = null;
                foreach (BoxCollider c in Objects.SelectMany(go => go.GetComponents<BoxCollider>()))
                    if (c.enabled && Holds(c, Input.mousePosition, Vector3.zero) && (!pressed || c.transform.position.z <= pressed.transform.position.z)) pressed = c.gameObject;
                pressed?.SendMessage("OnMouseDown");
            }
            else if (pointerDown && pressed) pressed.SendMessage("OnMouseDrag");
            if (!pointerDown && wasDown && pressed) pressed.SendMessage("OnMouseUp");
            wasDown = pointerDown;
        }

        static void Load()
        {
            string level = pendingLevel;
            pendingLevel = null;
            foreach (GameObject go in Objects.ToList()) Object.Destroy(go);
            contacts.Clear();
            routines.Clear();
            pressed = null;
            Print("load " + level);
            SceneLoader?.Invoke(level);
        }
    }
}
