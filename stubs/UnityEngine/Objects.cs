// Stand-in for the Unity engine, written from the game's calls: objects, components,
// behaviours and coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        // Joins the loaded scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Matches the name as a whole string, so a name with slashes finds only an object named
        /// exactly so, unlike Unity, which reads it as a path down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        // Awake runs at once, or when the scene being built is complete.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.Awaken(behaviour);
            }
            return component;
        }

        public void SendMessage(string methodName, object value = null)
        {
            Engine.Send(this, methodName, value, true);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName, object value = null)
        {
            gameObject.SendMessage(methodName, value);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled runs no code here, unlike Unity, where switching a behaviour on or off
        /// calls its OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            return Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName, value, false), methodName);
        }

        // Stops every coroutine this behaviour started under that name.
        public void StopCoroutine(string methodName)
        {
            Engine.StopCoroutines(this, methodName);
        }

        // Stops every coroutine this behaviour started, under any name or none.
        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(this, null);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal double resumeAt;   // game time a WaitForSeconds ends, or -1 for the next frame
        internal int frame;         // the frame it last ran in
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        // Moves along the object's own axes: its rotation applies, its scale does not.
        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            double flat = System.Math.Sqrt(d.x * d.x + d.z * d.z);
            if (flat == 0 && d.y == 0)
            {
                return;
            }
            double toDegrees = 180 / System.Math.PI;
            rotation = Quaternion.Euler((float)(-System.Math.Atan2(d.y, flat) * toDegrees), (float)(System.Math.Atan2(d.x, d.z) * toDegrees), 0);
        }
    }
}
