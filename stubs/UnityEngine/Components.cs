// Stand-in for the Unity engine, written from the game's calls: animation, sound, particles,
// colliders, rendering, blank placeholder assets and the immediate-mode GUI.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public const string entryState = "Entry";

        // Host: trigger to state, standing in for the animator controller. A mapped state plays
        // one 1 s clip, then returns to the entry state.
        public readonly Dictionary<string, string> transitions = new Dictionary<string, string>();

        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly HashSet<string> triggers = new HashSet<string>();
        string state = entryState;
        double enteredAt;

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return triggers.Contains(name) || (bools.TryGetValue(name, out value) && value);
        }

        // Host: the bool parameters that are true now.
        public IEnumerable<string> trueBools
        {
            get
            {
                foreach (KeyValuePair<string, bool> b in bools)
                {
                    if (b.Value)
                    {
                        yield return b.Key;
                    }
                }
            }
        }

        public void SetTrigger(string name)
        {
            string target;
            if (transitions.TryGetValue(name, out target))
            {
                state = target;
                enteredAt = Engine.time;
            }
            else
            {
                triggers.Add(name);
            }
        }

        public void ResetTrigger(string name)
        {
            triggers.Remove(name);
        }

        /// <summary>
        /// layerIndex is ignored and there is one state for the whole animator, unlike Unity, which
        /// reads the given layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (state != entryState && Engine.time - enteredAt >= 1)
            {
                state = entryState;
                enteredAt += 1;
            }
            return new AnimatorStateInfo { name = state, normalizedTime = (float)(Engine.time - enteredAt) };
        }
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public float normalizedTime;

        public bool IsName(string name)
        {
            return this.name == name;
        }
    }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        double endsAt = -1;

        public bool isPlaying
        {
            get { return Engine.time < endsAt; }
        }

        /// <summary>
        /// Play and PlayOneShot also write the clip name and volume through Debug.Log, which
        /// Unity's AudioSource does not do.
        /// </summary>
        public void Play()
        {
            if (clip != null)
            {
                endsAt = Engine.time + clip.length;
                Log(clip, volume);
            }
        }

        public void Stop()
        {
            endsAt = -1;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Log(clip, volumeScale);
        }

        static void Log(AudioClip clip, float volume)
        {
            Debug.Log("Sound " + clip.name + " at volume " + volume.ToString("0.##", CultureInfo.InvariantCulture));
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public static class Resources
    {
        // The image files are missing art: a blank texture named by the path.
        public static Object Load(string path, Type systemTypeInstance)
        {
            // The type argument is ignored and any path gives a new Texture2D, unlike Unity, which
            // returns null for a path with no asset.
            return new Texture2D { name = path };
        }
    }

    public static class GUI
    {
        public static Color color = new Color(1, 1, 1, 1);
        public static int depth;
        // Host: what was drawn in the last frame, by whom.
        public static readonly List<(GameObject owner, Rect position, Texture image, Color color)> drawn = new List<(GameObject, Rect, Texture, Color)>();
        internal static GameObject owner;

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add((owner, position, image, color));
        }
    }
}
