// Stand-in for the game engine's player loop: the frames, messages, coroutines, InvokeRepeating
// and time. Engine.Run and Engine.Clear are the one entry for the host and the tests; the real
// engine has no such class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Repeat
        {
            public MonoBehaviour owner;
            public string methodName;
            public double next;
            public float rate;
        }

        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Repeat> invokes = new List<Repeat>();
        internal static List<Func<bool>> tweens = new List<Func<bool>>();
        internal static int frame;
        internal static double now;
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Runs frames for that many seconds of game time, one Time.deltaTime each.
        /// </summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Time.deltaTime);
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Disables every object and forgets them, with their coroutines, invokes and tweens.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                go.SetActive(false);
            }
            GameObject.all.Clear();
            coroutines.Clear();
            invokes.Clear();
            tweens.Clear();
            frame = 0;
            now = 0;
            Time.timeSinceLevelLoad = 0;
        }

        static void Frame()
        {
            frame++;
            now = frame * (double)Time.deltaTime;
            Time.timeSinceLevelLoad = (float)now;

            foreach (Behaviour behaviour in Live())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            SendAll("FixedUpdate");
            foreach (GameObject go in GameObject.all.ToArray())
            {
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (go.activeSelf && body != null) body.Step(Time.deltaTime);
            }
            SendAll("Update");
            Resume(false);
            foreach (Repeat repeat in invokes.ToArray())
            {
                if (invokes.Contains(repeat) && repeat.owner.gameObject.activeSelf && Reached(repeat.next))
                {
                    repeat.next += repeat.rate;
                    Send(repeat.owner, repeat.methodName);
                }
            }
            tweens.RemoveAll(tween => !tween());
            SendAll("LateUpdate");
            Resume(true);
        }

        /// <summary>
        /// Whether game time has come to that time, give or take the rounding of the frames.
        /// </summary>
        internal static bool Reached(double time)
        {
            return now >= time - 0.0001;
        }

        static List<Behaviour> Live()
        {
            return GameObject.all.Where(go => go.activeSelf).SelectMany(go => go.components.OfType<Behaviour>()).Where(b => b.enabled).ToList();
        }

        static void SendAll(string message)
        {
            foreach (Behaviour behaviour in Live())
            {
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeSelf) Send(behaviour, message);
            }
        }

        internal static void Wake(Component component)
        {
            if (!(component is Behaviour behaviour)) return;
            if (!behaviour.awake)
            {
                behaviour.awake = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled) Send(behaviour, "OnEnable");
        }

        /// <summary>
        /// Calls the method of that name, private ones and those of base classes too. An exception
        /// is logged, as the engine does, and the frame goes on.
        /// </summary>
        internal static void Send(Behaviour behaviour, string message)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(Behaviour); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[(type, message)] = method;
            }
            try
            {
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(Predicate<Coroutine> match)
        {
            foreach (Coroutine coroutine in coroutines.FindAll(match))
            {
                coroutine.stopped = true;
                coroutines.Remove(coroutine);
            }
        }

        static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.wait = coroutine.routine.Current;
            coroutine.frame = frame;
            if (coroutine.wait is WaitForSeconds seconds) coroutine.resumeAt = now + seconds.seconds;
        }

        /// <summary>
        /// Resumes the coroutines whose wait is over: those waiting for the end of the frame, or the
        /// others (yield null waits one frame, WaitForSeconds the game time).
        /// </summary>
        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.stopped || (coroutine.wait is WaitForEndOfFrame) != endOfFrame) continue;
                if (coroutine.wait is WaitForSeconds ? !Reached(coroutine.resumeAt) : coroutine.frame == frame && !endOfFrame) continue;
                try
                {
                    Step(coroutine);
                }
                catch (Exception e)
                {
                    coroutines.Remove(coroutine);
                    Debug.LogError(e);
                }
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int frame;
        internal double resumeAt;
        internal bool stopped;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
        public static float timeSinceLevelLoad;
    }
}
