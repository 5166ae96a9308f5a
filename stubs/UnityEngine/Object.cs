// Stand-in of the Unity engine for running the scripts here: objects, components and the scene they live in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// The first component of type T on an active object of the current scene, or null.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject root in Engine.roots)
            {
                T found = root.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static Object Instantiate(Object original)
        {
            return Instantiate(original, ((GameObject)original).transform.position, new Quaternion());
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored here, unlike in Unity, which applies it. A
            // component passed as the original throws InvalidCastException in this stub, whereas
            // Unity clones it.
            GameObject copy = ((GameObject)original).Copy(null);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// The object and its children leave the scene.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject is removed, and it is removed at once. Unity also destroys
            // components and does so after the current update.
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                gameObject.transform.parent = null;
                Engine.roots.Remove(gameObject);
                gameObject.inScene = false;
            }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal List<GameObject> children = new List<GameObject>();
        internal GameObject parent;
        internal bool inScene = true;
        private bool activeSelf = true;

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(this);
        }

        private GameObject()
        {
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public void SetActive(bool value)
        {
            // Unlike in Unity, no OnEnable or OnDisable runs here. The engine's next frame sends
            // OnEnable instead.
            activeSelf = value;
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (parent == null ? inScene : parent.activeInHierarchy); }
        }

        /// <summary>
        /// Adding a RectTransform replaces the Transform, as on a UI object.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            // Unlike in Unity, no Awake or OnEnable runs when a component is added.
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            if (component is Transform)
            {
                components.Remove(transform);
                transform = component as Transform;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Itself and its descendants, active ones only.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        internal T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        private void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component component in components)
            {
                if (component is T)
                {
                    found.Add((T)(object)component);
                }
            }
            foreach (GameObject child in children.ToArray())
            {
                child.Collect(found);
            }
        }

        /// <summary>
        /// Calls the method of that name on every behaviour of this object, as the engine sends its messages.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour)
                {
                    Engine.Send((MonoBehaviour)component, methodName);
                }
            }
        }

        /// <summary>
        /// A copy with copies of its components and children, active, its root named "NAME(Clone)".
        /// </summary>
        internal GameObject Copy(GameObject parent)
        {
            GameObject copy = new GameObject();
            copy.name = parent == null ? name + "(Clone)" : name;
            // The cloned root is always active, even from an inactive original. Unity keeps the
            // original's active state.
            copy.activeSelf = parent == null || activeSelf;
            foreach (Component component in components)
            {
                Component copied = component.CopyTo(copy);
                copy.components.Add(copied);
                if (component == transform)
                {
                    copy.transform = (Transform)copied;
                }
            }
            if (parent == null)
            {
                Engine.roots.Add(copy);
            }
            else
            {
                copy.transform.parent = parent.transform;
            }
            foreach (GameObject child in children)
            {
                child.Copy(copy);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public Rigidbody2D rigidbody2D
        {
            get { return GetComponent<Rigidbody2D>(); }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }

        /// <summary>
        /// Itself and its ancestors.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (GameObject current = gameObject; current != null; current = current.parent)
            {
                T found = current.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        internal virtual Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal long lastFrameSeen = -2;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal override Component CopyTo(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
            copy.started = false;
            copy.lastFrameSeen = -2;
            return copy;
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field that does not follow the parent, unlike Unity's world position, which
        /// moves with the parent.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get { return gameObject.parent == null ? null : gameObject.parent.transform; }
            set
            {
                if (gameObject.parent != null)
                {
                    gameObject.parent.children.Remove(gameObject);
                }
                Engine.roots.Remove(gameObject);
                gameObject.parent = value == null ? null : value.gameObject;
                if (value != null)
                {
                    value.gameObject.children.Add(gameObject);
                }
                else
                {
                    Engine.roots.Add(gameObject);
                }
            }
        }

        public int childCount
        {
            get { return gameObject.children.Count; }
        }

        public Transform GetChild(int index)
        {
            return gameObject.children[index].transform;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
