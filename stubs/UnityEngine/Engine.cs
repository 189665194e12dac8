// Stand-in for the game engine's player loop (not an engine class): the host-facing part that
// builds scenes, runs frames, coroutines and delayed destroys, and delivers trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// The length of one frame, in unscaled seconds.
        /// </summary>
        public const float FrameTime = 1f / 30f;

        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<GameObject, float>> destroyLater = new List<KeyValuePair<GameObject, float>>();
        internal static AsyncOperation loading;
        internal static int buildIndex, frameCount;
        static bool building;

        public static void RegisterScene(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        /// <summary>
        /// Takes an object out of the scene, as a prefab; with a path, Resources serves it too.
        /// </summary>
        public static GameObject Prefab(GameObject go, string resourcesPath = null)
        {
            roots.Remove(go);
            if (resourcesPath != null)
            {
                Resources.prefabs[resourcesPath] = go;
            }
            return go;
        }

        /// <summary>
        /// Forgets the scene and every saved or global value, as a fresh start of the game.
        /// </summary>
        public static void Reset()
        {
            ClearScene();
            Resources.prefabs.Clear();
            PlayerPrefs.saved.Clear();
            ControlFreak2.CF2Input.held.Clear();
            buildIndex = frameCount = 0;
            Time.timeScale = 1;
            Time.time = Time.deltaTime = 0;
            Application.quitRequested = false;
            QualitySettings.level = 0;
            AudioListener.volume = 1;
        }

        /// <summary>
        /// Destroys the scene's objects with their coroutines, pending destroys and load.
        /// </summary>
        static void ClearScene()
        {
            foreach (GameObject go in roots.SelectMany(Tree))
            {
                go.destroyed = true;
            }
            roots = new List<GameObject>();
            coroutines.Clear();
            destroyLater.Clear();
            loading = null;
        }

        internal static void LoadScene(int index)
        {
            ClearScene();
            buildIndex = index;
            building = true;
            scenes[index]();
            building = false;
            foreach (GameObject root in roots.ToList())
            {
                AwakeAll(root);
            }
        }

        /// <summary>
        /// Runs one frame: a pending load, Start for new behaviours, Update, coroutines and the
        /// destroys that are due.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            // In this stub every frame advances a fixed 1/30 s times timeScale, unlike Unity,
            // which measures real frame time; with timeScale 0, time stands still while frames
            // still run.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            if (loading != null)
            {
                // In this stub loading advances by 0.25 per frame regardless of the work done,
                // unlike Unity, where progress follows the actual load; from 0, the scene loads on
                // the fourth frame.
                if (loading.progress >= 0.75f)
                {
                    loading.isDone = true;
                    LoadScene(loading.sceneIndex);
                }
                else
                {
                    loading.progress += 0.25f;
                }
            }
            List<MonoBehaviour> behaviours = ActiveObjects().SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                if (Live(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && Live(b)))
            {
                Send(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutines.Contains(coroutine) && coroutine.frame < frameCount && Time.time >= coroutine.until && !Step(coroutine))
                {
                    coroutines.Remove(coroutine);
                }
            }
            foreach (KeyValuePair<GameObject, float> due in destroyLater.Where(d => Time.time >= d.Value).ToList())
            {
                destroyLater.Remove(due);
                Destroy(due.Key);
            }
        }

        /// <summary>
        /// Runs frames for this many unscaled seconds.
        /// </summary>
        public static void Run(float seconds)
        {
            // The seconds are rounded to whole frames, so 1 s runs 30 frames and 0.01 s runs none;
            // a quit request stops the loop early.
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !Application.quitRequested; i--)
            {
                Frame();
            }
        }

        /// <summary>
        /// Delivers OnTriggerEnter to the scripts of a trigger that another collider walked onto.
        /// </summary>
        public static void Enter(GameObject trigger, Collider other)
        {
            Touch(trigger, "OnTriggerEnter", other);
        }

        public static void Exit(GameObject trigger, Collider other)
        {
            Touch(trigger, "OnTriggerExit", other);
        }

        static void Touch(GameObject trigger, string message, Collider other)
        {
            Collider own = trigger.GetComponent<Collider>();
            if (own != null && !own.enabled)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in trigger.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, message, other);
            }
        }

        static bool Live(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && behaviour.gameObject.activeInHierarchy)
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            }
        }

        internal static bool Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                return false;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.frame = frameCount;
            coroutine.until = wait == null ? 0 : Time.time + wait.seconds;
            return true;
        }

        internal static void AwakeAll(GameObject go)
        {
            if (building)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in Tree(go).Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
            }
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.tag = original.tag;
            copy.activeSelf = original.activeSelf;
            if (parent != null)
            {
                copy.transform.SetParent(parent);
            }
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            copy.components.AddRange(original.components.Skip(1).Select(c => c.CopyTo(copy)));
            foreach (Transform child in original.transform.children)
            {
                Clone(child.gameObject, copy.transform);
            }
            return copy;
        }

        internal static void Destroy(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            foreach (GameObject part in Tree(go))
            {
                part.destroyed = true;
            }
            coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
            if (go.transform.parent == null)
            {
                roots.Remove(go);
            }
            else
            {
                go.transform.parent.children.Remove(go.transform);
            }
        }

        internal static void DestroyLater(GameObject go, float time)
        {
            destroyLater.Add(new KeyValuePair<GameObject, float>(go, time));
        }

        /// <summary>
        /// An object and all its children, active or not, parents first.
        /// </summary>
        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.ToList().SelectMany(child => Tree(child.gameObject)));
        }

        /// <summary>
        /// Every active object of the scene, in the order the scene holds them.
        /// </summary>
        public static IEnumerable<GameObject> ActiveObjects()
        {
            return roots.ToList().SelectMany(Tree).Where(go => go.activeInHierarchy);
        }
    }
}
