// Stand-in for the game engine's services and plain components (UnityEngine): saved values,
// the application, quality and volume, resources, sound, animation, colliders, particles and art.
// Sound, animation and art are not played or drawn: they keep what they were asked.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Saved values, kept for the life of the process.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> saved = new SortedDictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return saved.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }

        public static bool HasKey(string key)
        {
            return saved.ContainsKey(key);
        }

        /// <summary>
        /// Host-facing: every saved value, by key.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, int>> All { get { return saved; } }
    }

    public static class Application
    {
        public static string identifier = "com.example.commando";
        public static string companyName = "Example Studio";

        /// <summary>
        /// Host-facing: set once the game asked to quit.
        /// </summary>
        public static bool quitRequested;

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            quitRequested = true;
        }
    }

    public static class QualitySettings
    {
        internal static int level;

        public static void SetQualityLevel(int index)
        {
            level = index;
        }

        public static int GetQualityLevel()
        {
            return level;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>
    /// Serves the prefabs that the host registered under a path.
    /// </summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object prefab;
            return prefabs.TryGetValue(path, out prefab) ? prefab : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return prefabs.Where(p => p.Key.StartsWith(path + "/")).Select(p => p.Value).OfType<T>().ToArray();
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;

        /// <summary>
        /// Host-facing: how many sounds were started, and the last clip heard.
        /// </summary>
        public int playCount;
        public AudioClip lastPlayed;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            playCount++;
            lastPlayed = clip;
        }
    }

    /// <summary>
    /// Keeps the parameters it was given; triggers stay set once set.
    /// </summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        internal override void Renew()
        {
            parameters = new Dictionary<string, bool>(parameters);
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }

        public bool GetBool(string name)
        {
            bool value;
            return parameters.TryGetValue(name, out value) && value;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }
}
