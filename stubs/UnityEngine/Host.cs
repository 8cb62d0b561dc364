// Stand-in for the Unity engine: the host side that Unity's player would do and that only the example
// calls: scenes registered by name, the frame loop with its physics steps, the keyboard and the pointer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static string pending;
        public static bool quit;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<(MonoBehaviour owner, float at, Action run)> timers = new List<(MonoBehaviour, float, Action)>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static float physicsTime;

        /// <summary>The objects whose parents are all active, in the order they were made.</summary>
        public static IEnumerable<GameObject> Active => objects.Where(o => o.activeInHierarchy);

        /// <summary>The named object, even when inactive, as a button's onClick reaches it.</summary>
        public static GameObject FindAny(string name) => objects.FirstOrDefault(o => o.name == name);

        public static void Register(string scene, Action build) { scenes[scene] = build; }

        /// <summary>Starts afresh, as a new run of the program does, on that scene.</summary>
        public static void Start(string scene)
        {
            foreach (GameObject o in objects.ToArray()) o.Remove();
            timers.Clear();
            keys.Clear();
            quit = false;
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            Time.time = physicsTime = 0;
            Load(scene);
        }

        public static void Press(KeyCode key) { keys.Add(key); }

        public static void Point(float x, float y) { Input.mousePosition = new Vector3(x, y); }

        /// <summary>One frame of that many real seconds: Start, physics steps, Update, invokes and
        /// coroutines, destroys, then a scene load that was asked for.</summary>
        public static void Frame(float seconds)
        {
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.Running || script.started) continue;
                Awake(new[] { script.gameObject });
                script.started = true;
                if (script.Send("Start") is IEnumerator routine) script.StartCoroutine(routine);
            }
            float step = seconds * Time.timeScale;
            for (physicsTime += step; physicsTime >= Time.fixedDeltaTime; physicsTime -= Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                Send("FixedUpdate");
                Physics();
            }
            Time.time += step;
            Time.deltaTime = step;
            Send("Update");
            foreach (var timer in timers.Where(t => t.at <= Time.time).ToArray())
            {
                if (timer.owner != null && !timer.owner.Running)
                {
                    if (timer.owner.gameObject.removed) timers.Remove(timer);
                    continue;
                }
                timers.Remove(timer);
                timer.run();
            }
            keys.Clear();
            if (pending != null) Load(pending);
        }

        internal static void Later(MonoBehaviour owner, float at, Action run) { timers.Add((owner, at, run)); }

        internal static void Awake(IEnumerable<GameObject> made)
        {
            foreach (MonoBehaviour script in made.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()))
            {
                if (script.awoken) continue;
                script.awoken = true;
                script.Send("Awake");
            }
        }

        static void Load(string scene)
        {
            pending = null;
            foreach (GameObject o in objects.Where(o => !o.kept && o.transform.parent == null).ToArray()) o.Remove();
            SceneManager.active = scene;
            Console.WriteLine("scene loaded: " + scene);
            int first = objects.Count;
            scenes[scene]();
            Awake(objects.Skip(first).ToArray());
        }

        static MonoBehaviour[] Scripts() => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();

        static void Send(string message)
        {
            foreach (MonoBehaviour script in Scripts())
                if (script.Running && script.started) script.Send(message);
        }

        /// <summary>Moves each body by its velocity, then tells both sides of each pair of boxes that
        /// begin to overlap, one at least with a body.</summary>
        static void Physics()
        {
            foreach (Rigidbody2D body in Active.SelectMany(o => o.GetComponents<Rigidbody2D>()).ToArray())
                body.transform.position += body.velocity * Time.fixedDeltaTime;
            BoxCollider2D[] boxes = Active.SelectMany(o => o.GetComponents<BoxCollider2D>()).ToArray();
            var touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (a.gameObject == b.gameObject || a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null || !a.Overlaps(b))
                        continue;
                    touching.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    Collide(a, b);
                    Collide(b, a);
                }
            contacts = touching;
        }

        static void Collide(BoxCollider2D self, BoxCollider2D other)
        {
            foreach (MonoBehaviour script in self.gameObject.GetComponents<MonoBehaviour>())
                if (script.Running) script.Send("OnCollisionEnter2D", new Collision2D { collider = other });
        }
    }
}
