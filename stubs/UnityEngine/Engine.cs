// Stand-in for the Unity engine: the frame loop, input, time, scenes, the navigation agent and the
// text component. The host builds each scene through Engine.build, sets Input.held and the mouse
// motion, and calls Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static Action<string> build;
        public static string scene;
        public static bool quit;
        internal static string pending;
        private static bool building;
        private static readonly List<(MonoBehaviour owner, IEnumerator body, float until)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // One line for each change a player would see or hear; a scene being built is silent.
        public static void Log(string line)
        {
            if(!building)
            {
                Console.WriteLine(line);
            }
        }

        public static void Load(string name)
        {
            objects.Clear();
            routines.Clear();
            touching.Clear();
            pending = null;
            scene = name;
            Log("scene " + name);
            building = true;
            build(name);
            building = false;
        }

        public static void Frame()
        {
            Time.frameCount++;
            foreach(MonoBehaviour script in Live().Where(s => !s.awoken))
            {
                script.awoken = true;
                Send(script, "Awake");
            }
            foreach(MonoBehaviour script in Live().Where(s => s.awoken && !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            Triggers();
            foreach(MonoBehaviour script in Live())
            {
                Send(script, "Update");
            }
            foreach((MonoBehaviour owner, IEnumerator body, float until) routine in routines.ToList())
            {
                bool live = routine.owner.gameObject.active;
                if(!live || Time.time >= routine.until - 0.001f)
                {
                    routines.Remove(routine);
                    if(live)
                    {
                        Step(routine.owner, routine.body);
                    }
                }
            }
            Input.before = new HashSet<KeyCode>(Input.held);
            Input.mouseX = 0;
            Input.mouseY = 0;
            if(pending != null)
            {
                Load(pending);
            }
        }

        // Runs a coroutine to its next yield: null waits one frame, WaitForSeconds its time.
        internal static void Step(MonoBehaviour owner, IEnumerator body)
        {
            if(body.MoveNext())
            {
                float wait = body.Current is WaitForSeconds seconds ? seconds.seconds : Time.deltaTime;
                routines.Add((owner, body, Time.time + wait));
            }
        }

        private static List<MonoBehaviour> Live()
        {
            return objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        private static void Triggers()
        {
            List<Collider> colliders = objects.Where(o => o.active).SelectMany(o => o.components.OfType<Collider>()).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for(int i = 0; i < colliders.Count; i++)
            {
                for(int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Any pair that includes a trigger counts here; Unity also needs a Rigidbody
                    // or a CharacterController on one of the two.
                    if((a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach((Collider a, Collider b) in touching.Where(pair => !now.Contains(pair)))
            {
                Tell(a, b, "OnTriggerExit");
            }
            foreach((Collider a, Collider b) in now)
            {
                if(!touching.Contains((a, b)))
                {
                    Tell(a, b, "OnTriggerEnter");
                }
                Tell(a, b, "OnTriggerStay");
            }
            touching = now;
        }

        private static void Tell(Collider a, Collider b, string message)
        {
            foreach(MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(script, message, b);
            }
            foreach(MonoBehaviour script in b.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(script, message, a);
            }
        }

        // Messages are the scripts' own methods, found by name, sent only while the object is active.
        private static void Send(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if(method != null && script.gameObject.active)
            {
                method.Invoke(script, method.GetParameters().Length == 0 ? null : args);
            }
        }
    }

    public enum KeyCode
    {
        A, D, E, S, W, Escape, LeftShift, Mouse0
    }

    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static float mouseX, mouseY;
        public static HashSet<KeyCode> before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        public static float GetAxis(string axisName)
        {
            switch(axisName)
            {
                case "Horizontal": return Pair(KeyCode.D, KeyCode.A);
                case "Vertical": return Pair(KeyCode.W, KeyCode.S);
                case "Mouse X": return mouseX;
                case "Mouse Y": return mouseY;
                default: throw new ArgumentException("Input axis " + axisName + " is not set up");
            }
        }

        /// <summary>
        /// Same as GetAxis here, so keyboard axes jump straight to -1, 0 or 1; in Unity only
        /// GetAxisRaw does that, while GetAxis eases toward the value.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        private static float Pair(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
    }

    public static class Time
    {
        public static int frameCount;
        /// <summary>
        /// Each frame is a fixed 1/60 s and time counts frames, unlike Unity, where both follow
        /// real elapsed time.
        /// </summary>
        public static float deltaTime => 1 / 60f;
        public static float time => frameCount / 60f;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static void Quit()
        {
            Engine.quit = true;
            Engine.Log("quit");
        }
    }

    public enum CursorLockMode
    {
        None, Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }
    }
}

namespace UnityEngine.AI
{
    // No mesh: every frame it moves straight toward its destination at its speed.
    public class NavMeshAgent : MonoBehaviour
    {
        public Vector3 destination;
        public float speed = 3.5f;

        private void Update()
        {
            Vector3 way = destination - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        private string shown = "";

        public string text
        {
            get { return shown; }
            set
            {
                if(value != shown)
                {
                    shown = value;
                    UnityEngine.Engine.Log(gameObject.name + ": \"" + value + "\"");
                }
            }
        }
    }
}
