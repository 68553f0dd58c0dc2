// Stand-in for the Unity engine's player loop: frames of fixed game time that send the scripts'
// messages, run coroutines and invokes, destroy objects and change scenes at the end of the frame,
// and fire plain sphere triggers. The start (example/) builds the scenes and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Game time of one frame, and of one fixed step, before Time.timeScale.
        /// </summary>
        public const float step = 0.02f;
        const double tolerance = 1e-6;
        const float triggerRadius = 1f;

        public static List<GameObject> objects = new List<GameObject>();
        internal static bool loading;
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<Call> invokes = new List<Call>();
        static List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double fixedTime;
        static int frameCount;

        internal class Call
        {
            public MonoBehaviour owner;
            public string method;
            public double at;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double at;
            public int frame;
        }

        /// <summary>
        /// Clears every object, scene, timer and pref, for a new game in the same process.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                Remove(go);
            }
            destroyQueue.Clear();
            invokes.Clear();
            routines.Clear();
            touching.Clear();
            fixedTime = 0;
            Time.now = 0;
            Time.timeScale = 1;
            PlayerPrefs.Load(null);
            SceneManager.Clear();
            Application.quitRequested = false;
            Advertisement.result = ShowResult.Finished;
        }

        /// <summary>
        /// Runs one frame; returns true when a scene was loaded at its end.
        /// </summary>
        public static bool Frame()
        {
            frameCount++;
            // Every frame advances game time by a fixed 0.02 seconds times Time.timeScale, unlike
            // Unity, where deltaTime is the real time the last frame took.
            Time.deltaTime = step * Time.timeScale;
            Time.now += Time.deltaTime;
            SceneManager.Advance();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && Live(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            for (fixedTime += Time.deltaTime; fixedTime >= step - tolerance; fixedTime -= step)
            {
                SendAll("FixedUpdate");
                Triggers();
            }
            SendAll("Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (routines.Contains(routine) && frameCount > routine.frame && Time.now + tolerance >= routine.at && !Resume(routine))
                {
                    routines.Remove(routine);
                }
            }
            foreach (Call call in invokes.ToArray())
            {
                if (Time.now + tolerance >= call.at && invokes.Remove(call) && Live(call.owner))
                {
                    Send(call.owner, call.method);
                }
            }
            foreach (GameObject go in destroyQueue.OfType<GameObject>().ToArray())
            {
                Remove(go);
            }
            destroyQueue.Clear();
            int scene = SceneManager.TakePending();
            if (scene < 0)
            {
                return false;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.kept)
                {
                    Remove(go);
                }
            }
            SceneManager.Build(scene);
            return true;
        }

        /// <summary>
        /// Wakes the scene's active objects once the start has built them all.
        /// </summary>
        internal static void Load(Action build)
        {
            loading = true;
            build();
            loading = false;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.active)
                {
                    go.Wake();
                }
            }
        }

        internal static void Awake(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && !behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
        }

        /// <summary>
        /// Ends the coroutines, invokes and trigger contacts of a hidden or destroyed object.
        /// </summary>
        internal static void Stop(GameObject go)
        {
            routines.RemoveAll(routine => ReferenceEquals(routine.owner.gameObject, go));
            invokes.RemoveAll(call => ReferenceEquals(call.owner.gameObject, go));
            touching.RemoveWhere(pair => ReferenceEquals(pair.Item1.gameObject, go) || ReferenceEquals(pair.Item2.gameObject, go));
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            foreach (Component component in go.components)
            {
                component.destroyed = true;
            }
            objects.Remove(go);
            Stop(go);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (Resume(routine))
            {
                routines.Add(routine);
            }
        }

        /// <summary>
        /// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.
        /// </summary>
        static bool Resume(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return false;
            }
            // Any yield other than WaitForSeconds, such as a nested coroutine or an
            // AsyncOperation, waits just one frame in this stub, whereas Unity waits for that
            // coroutine or operation to finish.
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.frame = frameCount;
            routine.at = Time.now + (wait == null ? 0 : wait.seconds);
            return true;
        }

        /// <summary>
        /// Every collider is a sphere about its object; a new overlap sends OnTriggerEnter to both.
        /// </summary>
        static void Triggers()
        {
            Collider[] colliders = objects.Where(o => o.active).Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToArray();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    // Two colliders on active objects touch when their centres are under 2 units
                    // apart, whatever their shape, size or trigger flag, and no Rigidbody is
                    // needed; Unity tests the real shapes and needs at least one trigger and a
                    // Rigidbody on one of the pair.
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= 2 * triggerRadius)
                    {
                        // A contact ends silently here, with no OnTriggerExit sent, whereas Unity
                        // sends OnTriggerExit to both objects.
                        touching.Remove((a, b));
                    }
                    else if (touching.Add((a, b)))
                    {
                        Enter(a, b);
                        Enter(b, a);
                    }
                }
            }
        }

        static void Enter(Collider self, Collider other)
        {
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                if (Live(behaviour))
                {
                    Send(behaviour, "OnTriggerEnter", other);
                }
            }
        }

        static MonoBehaviour[] Behaviours()
        {
            return objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }

        static bool Live(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.gameObject.active;
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && Live(behaviour))
                {
                    Send(behaviour, message);
                }
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            MethodInfo method;
            if (!methods.TryGetValue((type, name), out method))
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, name)] = method;
            }
            return method;
        }

        /// <summary>
        /// Calls a script's message if it has one; an exception is logged and the game goes on.
        /// </summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = Method(behaviour.GetType(), message);
            if (method == null || method.GetParameters().Length != args.Length)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}
