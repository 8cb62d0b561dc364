// Stand-in for the Unity engine: objects, components, transforms and scripts with their messages,
// invokes and coroutines, as far as the scripts in src/ use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies the object with its children and components, at the root, and wakes the copy at once.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy();
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Awake(copy.Tree());
            return copy;
        }

        public static void Destroy(GameObject obj, float t = 0)
        {
            // Unity's Destroy takes any Object, components included. This stub takes only a
            // GameObject and removes it, with its children, when the timer runs after Update.
            Host.Later(null, Time.time + t, obj.Remove);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool kept, removed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Unity wakes an object's scripts at once the first time it becomes active. This stub only
        /// sets the flag, and Awake waits for the next frame's start pass.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>The first active object of that name, or null.</summary>
        public static GameObject Find(string name) => Host.Active.FirstOrDefault(o => o.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Active.Where(o => o.tag == tag).ToArray();

        internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.localPosition = transform.localPosition;
            foreach (Component component in components.Skip(1))
            {
                Component clone = (Component)component.MemberwiseCopy();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script) script.awoken = script.started = false;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children)
            {
                GameObject childCopy = child.gameObject.Copy();
                childCopy.transform.parent = copy.transform;
                childCopy.transform.localPosition = child.localPosition;
            }
            return copy;
        }

        internal void Remove()
        {
            if (removed) return;
            removed = true;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
            transform.parent = null;
            Host.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal object MemberwiseCopy() => MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>World positions only: children move with their parent, with no rotation or scale.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => up;
            set
            {
                Vector3 world = position;
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>Finds a descendant by child names, such as "bg/productName".</summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
                found = found?.children.FirstOrDefault(c => c.gameObject.name == part);
            return found;
        }
    }

    /// <summary>
    /// In Unity RectTransform derives from Transform and replaces it. Here it is a separate
    /// component beside the Transform and holds only anchoredPosition.
    /// </summary>
    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal bool Running => !gameObject.removed && gameObject.activeInHierarchy && enabled;

        /// <summary>Calls the message by name, private ones included, when the script has it.</summary>
        internal object Send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(this, args);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Repeat(methodName, Time.time + time, repeatRate);
        }

        void Repeat(string methodName, float at, float repeatRate)
        {
            Host.Later(this, at, () => { Send(methodName); Repeat(methodName, at + repeatRate, repeatRate); });
        }

        /// <summary>Runs to the first yield now; a WaitForSeconds resumes it after that scaled time, anything else next frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Host.Later(this, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), () => StartCoroutine(routine));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
