// Stand-in of the Unity engine for running the scripts here: input, time, the application and the frame loop.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
    public static class Random
    {
        private static System.Random random = new System.Random();

        /// <summary>
        /// Both ends included.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)(random.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
        }

        /// <summary>
        /// max excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        UpArrow,
        RightArrow,
        LeftArrow
    }

    /// <summary>
    /// The state is set by the player.
    /// </summary>
    public static class Input
    {
        public static bool[] mouseButtons = new bool[3];
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetMouseButton(int button)
        {
            return mouseButtons[button];
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Real seconds of the last frame.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quitting = true;
        }

        /// <summary>
        /// The level is built at the start of the next frame, after the current scene's objects go.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Engine.levelToLoad = index;
        }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera camera, Vector3 point)
        {
            return new Vector2(point.x - camera.transform.position.x, point.y - camera.transform.position.y);
        }
    }

    /// <summary>
    /// The scene and the frame loop that the engine runs.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static bool quitting;
        internal static int levelToLoad = -1;
        private static long frame;
        private static Stopwatch clock = Stopwatch.StartNew();
        private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// Builds a level's objects in the emptied scene; set by the player.
        /// </summary>
        public static Action<int> BuildLevel;

        public static GameObject[] Roots
        {
            get { return roots.ToArray(); }
        }

        public static bool Quitting
        {
            get { return quitting; }
        }

        /// <summary>
        /// One frame: OnEnable for behaviours that came into play, Start once, then Update and FixedUpdate, then the bodies move.
        /// </summary>
        public static void Frame()
        {
            if (levelToLoad >= 0)
            {
                foreach (GameObject root in roots)
                {
                    root.inScene = false;
                }
                roots.Clear();
                int level = levelToLoad;
                levelToLoad = -1;
                BuildLevel(level);
            }
            Time.deltaTime = (float)clock.Elapsed.TotalSeconds;
            clock.Restart();

            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            List<Rigidbody2D> bodies = new List<Rigidbody2D>();
            foreach (GameObject root in roots.ToArray())
            {
                foreach (Component component in root.GetComponentsInChildren<Component>())
                {
                    if (component is MonoBehaviour)
                    {
                        behaviours.Add((MonoBehaviour)component);
                    }
                    else if (component is Rigidbody2D)
                    {
                        bodies.Add((Rigidbody2D)component);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Active(behaviour))
                {
                    if (behaviour.lastFrameSeen != frame - 1)
                    {
                        Send(behaviour, "OnEnable");
                    }
                    behaviour.lastFrameSeen = frame;
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Active(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (string message in new string[] { "Update", "FixedUpdate" })
            {
                foreach (MonoBehaviour behaviour in behaviours)
                {
                    if (Active(behaviour) && behaviour.started)
                    {
                        Send(behaviour, message);
                    }
                }
            }
            foreach (Rigidbody2D body in bodies)
            {
                body.Step();
            }
            frame++;
        }

        private static bool Active(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Calls the behaviour's method of that name, private or public, if it has one. An exception
        /// in a script is logged, and the game goes on.
        /// </summary>
        internal static void Send(MonoBehaviour behaviour, string methodName)
        {
            Type type = behaviour.GetType();
            string key = type.FullName + "." + methodName;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (; type != null && method == null; type = type.BaseType)
                {
                    method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = method;
            }
            if (method != null)
            {
                try
                {
                    method.Invoke(behaviour, null);
                }
                catch (TargetInvocationException exception)
                {
                    Debug.Log(exception.InnerException);
                }
            }
        }
    }
}
