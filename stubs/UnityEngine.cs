// Stand-in for the Unity engine (namespaces UnityEngine and UnityEngine.UI): a plain replacement
// with only the members the scripts in src/ call, so that they build and run outside Unity. The
// frame loop, scene loading and trigger contacts that these types rely on are in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 way = target - current;
            float left = way.magnitude;
            return left <= maxDistanceDelta ? target : current + way * (maxDistanceDelta / left);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
    }

    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Removes a GameObject with its children at the end of the frame; null does nothing.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g && !g.destroyed) Engine.doomed.Add(g);
        }

        /// <summary>The first component of type T on an active object.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.ActiveComponents<T>().FirstOrDefault();
        }

        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>Active only when it and every parent are active.</summary>
        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>This object's component, else the first of its active children's.</summary>
        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            if (own != null) return own;
            return Engine.objects.Where(g => g.transform.parent == transform && g.activeInHierarchy)
                .Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }

        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(g => g.tag == tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 local;
        public Quaternion localRotation = Quaternion.identity;
        /// <summary>The facing, set by LookAt.</summary>
        public Vector3 forward = new Vector3(0, 0, 1);

        /// <summary>World position; children move with their parent.</summary>
        public Vector3 position
        {
            get { return parentTransform == null ? local : parentTransform.position + local; }
            set { local = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set { Vector3 world = position; parentTransform = value; position = world; }
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 way = worldPosition - position;
            if (way.magnitude > 0) forward = way * (1 / way.magnitude);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the method by name after t seconds of scaled time, even if the object is deactivated by then.</summary>
        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending(this, methodName, null, Engine.clock + time)); }

        public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Pending(this, null, routine, Engine.clock)); }
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class SkinnedMeshRenderer : Behaviour { }

    public class Animation : Behaviour { }

    public class Animator : Behaviour
    {
        public string state = "";

        public void Play(string stateName) { state = stateName; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>A source plays from the start, while it is enabled.</summary>
        public bool isPlaying = true;

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3? destination;

        /// <summary>The engine walks the agent straight there at its speed each frame.</summary>
        public void SetDestination(Vector3 target) { destination = target; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }

        /// <summary>The scene changes after the calling method returns, at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.Load(Engine.SceneIndex(name)); }
        public static void LoadLevel(int index) { Engine.Load(index); }

        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    /// <summary>Settings and progress, kept as key=value lines in PlayerPrefs.txt in the working directory.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static string readFrom;
        static Dictionary<string, string> prefs;

        /// <summary>The file is read once per working directory; SetInt keeps it written.</summary>
        static Dictionary<string, string> Read()
        {
            string path = Path.GetFullPath(FileName);
            if (path == readFrom) return prefs;
            readFrom = path;
            prefs = !File.Exists(path) ? new Dictionary<string, string>() : File.ReadAllLines(path).Select(l => l.Split('=', 2))
                .Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
            return prefs;
        }

        public static int GetInt(string key)
        {
            return Read().TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value.ToString(CultureInfo.InvariantCulture);
            File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>Sign-in stand-in: nobody is signed in, so every report fails.</summary>
    public static class Social
    {
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("Social: progress " + progress + " on " + achievementID + " not reported, nobody is signed in");
            callback(false);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
