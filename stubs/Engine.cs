// Stand-in for the Unity engine's player loop (not a Unity API): the example registers its scenes
// here and runs frames. A frame: Start for new behaviours, trigger contacts, Update, navmesh agents,
// due invokes and coroutines, LateUpdate, destroys, then a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the scene's scripts with a fixed step of 0.02 s times Time.timeScale, where Unity's
    /// deltaTime follows real frame time. Destroy, Invoke and StartCoroutine in the UnityEngine
    /// stubs fill the shared lists here, and each frame ends by removing destroyed objects and
    /// building any scene that was asked for.
    /// </summary>
    public static class Engine
    {
        public const float FrameSeconds = 0.02f;

        internal sealed class Pending
        {
            public readonly MonoBehaviour owner;
            public readonly string method;
            public readonly IEnumerator routine;
            public double due;

            public Pending(MonoBehaviour owner, string method, IEnumerator routine, double due)
            {
                this.owner = owner; this.method = method; this.routine = routine; this.due = due;
            }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Pending> coroutines = new List<Pending>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly HashSet<string> reported = new HashSet<string>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static int? pendingScene;
        /// <summary>Scaled seconds since the start.</summary>
        internal static double clock;

        /// <summary>Every object of the loaded scene, inactive ones included.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects; } }

        /// <summary>Forgets the scenes and all state, as a fresh start of the program.</summary>
        public static void Reset()
        {
            ClearScene();
            scenes.Clear(); reported.Clear();
            pendingScene = null;
            clock = 0;
            Time.timeScale = 1;
        }

        /// <summary>Scenes are numbered in the order they are added.</summary>
        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        internal static int SceneIndex(string name)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0) throw new ArgumentException("Scene '" + name + "' is not in the build");
            return index;
        }

        internal static void Load(int index)
        {
            if (index < 0 || index >= scenes.Count) throw new ArgumentException("Scene " + index + " is not in the build");
            pendingScene = index;
        }

        internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy); }

        /// <summary>The components of type T on active objects.</summary>
        internal static IEnumerable<T> ActiveComponents<T>() { return Active().SelectMany(g => g.components).OfType<T>(); }

        /// <summary>Runs one frame; true when it ended by loading a scene.</summary>
        public static bool Frame()
        {
            Time.deltaTime = FrameSeconds * Time.timeScale;
            clock += Time.deltaTime;
            // Only Start is sent here; Unity also calls Awake and OnEnable on scripts, and this
            // stub never calls them.
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.enabled && b.gameObject.activeInHierarchy && started.Add(b)) Call(b, "Start");
            }
            Triggers();
            Run("Update");
            // Agents move in a straight line at their speed, with no navmesh path, acceleration or
            // stopping distance, unlike Unity's pathfinding.
            foreach (NavMeshAgent agent in ActiveComponents<NavMeshAgent>().ToList())
            {
                if (agent.enabled && agent.destination.HasValue)
                {
                    agent.transform.position = Vector3.MoveTowards(agent.transform.position, agent.destination.Value, agent.speed * Time.deltaTime);
                }
            }
            foreach (Pending invoke in invokes.Where(Due).ToList())
            {
                invokes.Remove(invoke);
                if (!invoke.owner.gameObject.destroyed) Call(invoke.owner, invoke.method);
            }
            foreach (Pending routine in coroutines.Where(Due).ToList())
            {
                coroutines.Remove(routine);
                Step(routine);
            }
            Run("LateUpdate");
            foreach (GameObject gone in doomed.ToList())
            {
                foreach (GameObject o in objects.Where(o => Within(o, gone))) o.destroyed = true;
            }
            doomed.Clear();
            objects.RemoveAll(o => o.destroyed);
            return LoadPending();
        }

        /// <summary>Calls a script's method by name, public or not; what it throws is reported and play goes on.</summary>
        public static void Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            string key = behaviour.GetType().FullName + "." + method;
            if (!methods.TryGetValue(key, out MethodInfo info))
            {
                methods[key] = info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (info == null) return;
            try
            {
                info.Invoke(behaviour, args);
            }
            catch (Exception e)
            {
                Report(e is TargetInvocationException ? e.InnerException : e);
            }
        }

        internal static void Step(Pending routine)
        {
            if (routine.owner.gameObject.destroyed) return;
            try
            {
                if (!routine.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Report(e);
                return;
            }
            // Any yield other than WaitForSeconds resumes next frame, whereas Unity waits on
            // others, such as WaitForEndOfFrame or a yielded IEnumerator.
            WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
            routine.due = clock + (wait == null ? 0 : wait.seconds);
            coroutines.Add(routine);
        }

        /// <summary>Each distinct exception is written once to standard error, as the console collapses them.</summary>
        static void Report(Exception e)
        {
            if (reported.Add(e.ToString())) Console.Error.WriteLine(e);
        }

        static bool Due(Pending p) { return p.due <= clock + 1e-6; }

        static List<MonoBehaviour> Behaviours() { return ActiveComponents<MonoBehaviour>().ToList(); }

        static void Run(string method)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.enabled && b.gameObject.activeInHierarchy && started.Contains(b)) Call(b, method);
            }
        }

        /// <summary>True when o is inside, or is, the object 'of'.</summary>
        static bool Within(GameObject o, GameObject of)
        {
            for (Transform t = o.transform; t != null; t = t.parent)
            {
                if (t.gameObject == of) return true;
            }
            return false;
        }

        /// <summary>An enabled collider within 1 unit of an enabled trigger of another object, neither inside the other, enters it once.</summary>
        static void Triggers()
        {
            List<Collider> colliders = ActiveComponents<Collider>().Where(c => c.enabled).ToList();
            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
            foreach (Collider trigger in colliders.Where(c => c.isTrigger))
            {
                foreach (Collider other in colliders)
                {
                    if (!Within(trigger.gameObject, other.gameObject) && !Within(other.gameObject, trigger.gameObject)
                        && Vector3.Distance(trigger.transform.position, other.transform.position) <= 1)
                    {
                        touching.Add((trigger, other));
                    }
                }
            }
            foreach ((Collider trigger, Collider other) in touching)
            {
                if (contacts.Contains((trigger, other))) continue;
                if (!trigger.enabled || !other.enabled || !trigger.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) continue;
                // Only the trigger's scripts get OnTriggerEnter, and contact means positions
                // within 1 unit with no Rigidbody needed; Unity uses collider overlap, needs a
                // Rigidbody and sends the message to both objects.
                foreach (MonoBehaviour b in trigger.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnTriggerEnter", other);
            }
            contacts = touching;
        }

        /// <summary>Forgets the loaded scene's objects and everything that runs on them.</summary>
        static void ClearScene()
        {
            objects.Clear(); doomed.Clear(); invokes.Clear(); coroutines.Clear(); started.Clear(); contacts.Clear();
        }

        static bool LoadPending()
        {
            if (pendingScene == null) return false;
            int index = pendingScene.Value;
            pendingScene = null;
            foreach (GameObject o in objects) o.destroyed = true;
            ClearScene();
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].Key;
            scenes[index].Value();
            return true;
        }
    }
}
