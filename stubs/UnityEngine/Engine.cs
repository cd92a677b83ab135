// A plain stand-in for the Unity engine, which does not run here: the player loop, input, time,
// quitting and scene loading. It prints, with the time, what a screen or speaker would show.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static List<GameObject> objects = new List<GameObject>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static bool loading;

        /// <summary>Starts over at the scene registered under that name.</summary>
        public static void Play(string scene)
        {
            Time.frameCount = 0;
            Application.hasQuit = false;
            Input.Hold();
            SceneManager.LoadScene(scene);
            LoadPending();
        }

        /// <summary>Runs one frame with these keys held.</summary>
        public static void Frame(params string[] keys)
        {
            Time.frameCount++;
            Input.Hold(keys);
            // Only Start, Update and the trigger messages are sent here; Unity also sends Awake,
            // OnEnable, FixedUpdate and others.
            foreach (var behaviour in Live<MonoBehaviour>())
            {
                if (behaviour.enabled && behaviour.gameObject.activeSelf)
                {
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        Send(behaviour, "Start");
                    }
                    Send(behaviour, "Update");
                }
            }
            Physics();
            LoadPending();
        }

        internal static void Log(string what)
        {
            if (!loading)
            {
                Console.WriteLine(FormattableString.Invariant($"{Time.time:0.00} {what}"));
            }
        }

        static List<T> Live<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToList();

        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            if (!behaviour.destroyed)
            {
                behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
            }
        }

        static void Physics()
        {
            foreach (var body in Live<Rigidbody2D>().Where(b => b.gravityScale != 0))
            {
                body.velocity += new Vector2(0, -9.81f * body.gravityScale * Time.deltaTime);
                body.position += body.velocity * Time.deltaTime;
            }
            var colliders = Live<Collider2D>();
            // No Rigidbody2D is needed here; Unity sends trigger messages only when one of the
            // pair has one.
            var now = new HashSet<(Collider2D, Collider2D)>(
                from trigger in colliders
                from other in colliders
                where trigger.isTrigger && !other.isTrigger && trigger.Overlaps(other)
                select (trigger, other));
            foreach (var (trigger, other) in now.Except(touching))
            {
                Touch(trigger, other, "OnTriggerEnter2D");
            }
            foreach (var (trigger, other) in touching.Except(now))
            {
                Touch(trigger, other, "OnTriggerExit2D");
            }
            touching = now;
        }

        static void Touch(Collider2D trigger, Collider2D other, string message)
        {
            trigger.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, message, other));
            other.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, message, trigger));
        }

        static void LoadPending()
        {
            string scene = SceneManager.pending;
            if (scene != null)
            {
                objects.Clear();
                touching.Clear();
                loading = true;
                scenes[scene]();
                loading = false;
                SceneManager.pending = null;
                Log("loaded " + scene);
            }
        }
    }

    public enum KeyCode
    {
        Return
    }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();

        internal static void Hold(params string[] keys)
        {
            down = new HashSet<string>(keys.Except(held));
            held = new HashSet<string>(keys);
        }

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
        /// <summary>
        /// Other axis names read up and down here; Unity throws for an axis that is not set up.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? Axis("right", "left") : Axis("up", "down");

        static float Axis(string positive, string negative) => (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);
    }

    public static class Time
    {
        public static int frameCount { get; internal set; }
        public static float time => frameCount * deltaTime;
        /// <summary>
        /// Fixed here, so Time.time is frameCount × 0.02; in Unity it is the measured length of the
        /// last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Application
    {
        public static bool hasQuit { get; internal set; }

        public static void Quit()
        {
            // Only sets the flag that Program's loops check; Unity's Quit closes the player.
            hasQuit = true;
            Engine.Log("quit");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string pending;

        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}
