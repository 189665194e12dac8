// Stand-in for the game engine's object model (UnityEngine): objects, game objects, components,
// behaviours and transforms, as far as the project's scripts use them. Not the engine itself.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.IsDestroyed;
        }

        internal virtual bool IsDestroyed { get { return destroyed; } }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject is cloned here; a component original reaches Engine.Clone as null,
            // whereas Unity clones the component's game object and returns its matching component.
            GameObject clone = Engine.Clone(original as GameObject, null);
            Engine.AwakeAll(clone);
            return clone as T;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject clone = Engine.Clone(original as GameObject, null);
            clone.transform.position = position;
            clone.transform.eulerAngles = rotation.eulerAngles;
            Engine.AwakeAll(clone);
            return clone as T;
        }

        public static void Destroy(Object obj)
        {
            // A component becomes null through this cast, unlike Unity, where Destroy removes just
            // that component.
            Engine.Destroy(obj as GameObject);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.DestroyLater(obj as GameObject, Time.time + t);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.ActiveObjects().SelectMany(go => go.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                Engine.AwakeAll(this);
            }
            else
            {
                Engine.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// Host-facing: builds a component on this object, as the scene's data would.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake runs here, unlike Unity, which calls Awake on a new MonoBehaviour at once
            // when its game object is active.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Engine.Tree(this).SelectMany(go => go.components).OfType<T>().ToArray();
        }

        public static GameObject Find(string name)
        {
            return Engine.ActiveObjects().FirstOrDefault(go => go.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.ActiveObjects().FirstOrDefault(go => go.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.ActiveObjects().Where(go => go.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public new string name { get { return gameObject.name; } set { gameObject.name = value; } }

        internal override bool IsDestroyed { get { return gameObject.destroyed; } }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }

        /// <summary>
        /// A copy for a clone: fields copied as they are, then the copy's own state renewed.
        /// </summary>
        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.Renew();
            return copy;
        }

        internal virtual void Renew()
        {
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void Renew()
        {
            awoken = false;
            started = false;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine, owner = this };
            if (Engine.Step(coroutine))
            {
                Engine.coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.coroutines.RemoveAll(c => c.routine == routine);
        }

        public void StopAllCoroutines()
        {
            Engine.coroutines.RemoveAll(c => c.owner == this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal int frame;
        internal float until;
    }

    public class Transform : Component
    {
        public Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Vector3 position
        {
            // World position is a plain sum of local positions, whereas Unity also applies parent
            // rotation and scale.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            if (parent == null)
            {
                Engine.roots.Remove(gameObject);
            }
            else
            {
                parent.children.Remove(this);
            }
            // The local position is kept, so the world position moves, whereas Unity's SetParent
            // keeps the world position by default; a null parent throws here, where Unity
            // unparents.
            parent = newParent;
            parent.children.Add(this);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
        }
    }
}
