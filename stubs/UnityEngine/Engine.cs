// Stand-in for the Unity engine, written from the game's calls: the frame loop, scene loading,
// messages and contacts. Engine is the host's side; Application, Time and Debug the game's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // Host: builds scene n from its objects; Application.LoadLevel(n) calls it.
        public static Action<int> sceneBuilder;
        // Set by Application.Quit.
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static double time;
        static int frame;
        internal static int pendingLevel = -1;
        static List<MonoBehaviour> awakening;
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Contact> contacts = new List<Contact>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Contact
        {
            public GameObject a, b;
            public bool touching;
        }

        // Host: the objects of the loaded scene.
        public static GameObject[] Objects()
        {
            return objects.ToArray();
        }

        // Host: everything back to a fresh start, with no scene loaded.
        public static void Reset()
        {
            ClearScene();
            time = 0;
            frame = 0;
            quit = false;
            Application.loadedLevel = 0;
            Input.Reset();
            GUI.drawn.Clear();
            Screen.width = 1920;
            Screen.height = 1080;
            Screen.fullScreen = true;
            Cursor.visible = true;
            Debug.lines.Clear();
        }

        // Host: destroys the scene's objects and builds scene n; Awake runs once it is complete,
        // then Start.
        public static void Load(int level)
        {
            ClearScene();
            Application.loadedLevel = level;
            awakening = new List<MonoBehaviour>();
            if (sceneBuilder != null)
            {
                sceneBuilder(level);
            }
            List<MonoBehaviour> built = awakening;
            awakening = null;
            foreach (MonoBehaviour behaviour in built)
            {
                Call(behaviour, "Awake", null, false);
            }
            // Started now, so what the host does before the next frame finds the scene ready.
            StartPending();
        }

        // Destroys every object of the scene, with its coroutines and contacts.
        static void ClearScene()
        {
            objects.Clear();
            routines.Clear();
            contacts.Clear();
            pendingLevel = -1;
        }

        // Host: one frame of Time.deltaTime seconds.
        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            StartPending();
            foreach (Contact contact in contacts.ToArray())
            {
                Touch(contact, true);
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Call(behaviour, "Update", null, false);
            }
            // A WaitForSeconds that has run out resumes in this frame, even if it began in it.
            foreach (Coroutine routine in routines.ToArray())
            {
                if (!routine.done && (routine.resumeAt < 0 ? routine.frame < frame : time >= routine.resumeAt - 1e-6))
                {
                    Step(routine);
                }
            }
            routines.RemoveAll(r => r.done);
            GUI.drawn.Clear();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                // Each behaviour's GUI starts untinted.
                GUI.color = new Color(1, 1, 1, 1);
                GUI.owner = behaviour.gameObject;
                Call(behaviour, "OnGUI", null, false);
            }
            Input.EndFrame();
            if (pendingLevel >= 0)
            {
                Load(pendingLevel);
            }
        }

        static void StartPending()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start", null, false);
                }
            }
        }

        // Host: two objects meet; while both colliders are enabled they are in contact.
        public static void Meet(GameObject a, GameObject b)
        {
            Contact contact = new Contact { a = a, b = b };
            contacts.Add(contact);
            Touch(contact, false);
        }

        // Host: two objects part.
        public static void Part(GameObject a, GameObject b)
        {
            foreach (Contact contact in contacts.FindAll(c => (c.a == a && c.b == b) || (c.a == b && c.b == a)))
            {
                contacts.Remove(contact);
                if (contact.touching)
                {
                    Notify(contact, "Exit");
                }
            }
        }

        static void Touch(Contact contact, bool stay)
        {
            bool touching = Enabled(contact.a.GetComponent<Collider>(), contact.b.GetComponent<Collider>())
                || Enabled(contact.a.GetComponent<Collider2D>(), contact.b.GetComponent<Collider2D>());
            if (touching && !contact.touching)
            {
                Notify(contact, "Enter");
            }
            else if (touching && stay)
            {
                Notify(contact, "Stay");
            }
            else if (!touching && contact.touching)
            {
                Notify(contact, "Exit");
            }
            contact.touching = touching;
        }

        static bool Enabled(Behaviour a, Behaviour b)
        {
            return a != null && b != null && a.enabled && b.enabled;
        }

        static void Notify(Contact contact, string phase)
        {
            Notify(contact.a, contact.b, phase);
            Notify(contact.b, contact.a, phase);
        }

        // Sends one object the message of a contact with the other, and the other's collider.
        static void Notify(GameObject to, GameObject other, string phase)
        {
            Collider collider = other.GetComponent<Collider>();
            if (collider != null && to.GetComponent<Collider>() != null)
            {
                if (phase == "Enter")
                {
                    Send(to, "OnCollisionEnter", new Collision { gameObject = other }, false);
                }
                Send(to, "OnTrigger" + phase, collider, false);
            }
            else
            {
                Send(to, "OnTrigger" + phase + "2D", other.GetComponent<Collider2D>(), false);
            }
        }

        internal static void Awaken(MonoBehaviour behaviour)
        {
            if (awakening != null)
            {
                awakening.Add(behaviour);
            }
            else
            {
                Call(behaviour, "Awake", null, false);
            }
        }

        // Enabled behaviours of the loaded scene, as they are now.
        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        internal static void Send(GameObject target, string methodName, object value, bool needsReceiver)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToArray())
            {
                if (Method(behaviour.GetType(), methodName) != null)
                {
                    received = true;
                    Call(behaviour, methodName, value, true);
                }
            }
            if (!received && needsReceiver)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        // Calls a method by name with value if it takes one parameter and without it if it takes
        // none; when asked, one that returns IEnumerator is started as a coroutine.
        internal static object Call(MonoBehaviour behaviour, string methodName, object value, bool startRoutine)
        {
            MethodInfo method = Method(behaviour.GetType(), methodName);
            if (method == null)
            {
                return null;
            }
            object[] arguments = null;
            if (method.GetParameters().Length == 1)
            {
                arguments = new[] { Convert(value, method.GetParameters()[0].ParameterType) };
            }
            object result = method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            if (startRoutine && result is IEnumerator routine)
            {
                StartCoroutine(behaviour, routine, methodName);
            }
            return result;
        }

        static object Convert(object value, Type type)
        {
            if (value == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        // The class's own method of that name at any access level, else its bases'.
        static MethodInfo Method(Type type, string methodName)
        {
            if (methods.TryGetValue((type, methodName), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
            }
            methods[(type, methodName)] = found;
            return found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine, name = name };
            routines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        // A null name stops them all.
        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine routine in routines)
            {
                if (routine.owner == owner && (name == null || routine.name == name))
                {
                    routine.done = true;
                }
            }
        }

        // Runs a coroutine to its next yield.
        static void Step(Coroutine coroutine)
        {
            coroutine.frame = frame;
            if (!coroutine.routine.MoveNext())
            {
                coroutine.done = true;
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeAt = wait == null ? -1 : time + wait.seconds;
        }
    }

    public static class Application
    {
        public static int loadedLevel;

        // The level loads at the end of the frame.
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class Time
    {
        public static float deltaTime = 1f / 60f;
    }

    public static class Debug
    {
        // Host: every line logged since the last Engine.Reset.
        public static readonly List<string> lines = new List<string>();

        public static void Log(object message)
        {
            string line = System.Convert.ToString(message, CultureInfo.InvariantCulture);
            lines.Add(line);
            Console.Error.WriteLine(line);
        }
    }
}
