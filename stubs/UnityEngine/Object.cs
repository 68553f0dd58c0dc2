// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour): plain objects that the stand-in player loop in Engine.cs runs. Not the engine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destroys the object at the end of the frame, as Unity does.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyQueue.Add(obj);
        }

        /// <summary>
        /// Keeps the object when the next scene replaces this one.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.kept = true;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool active = true;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (active && !Engine.loading)
            {
                Engine.Awake(component);
            }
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
        /// Showing an object wakes its scripts the first time; hiding it stops its coroutines and
        /// invokes.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            if (!value)
            {
                Engine.Stop(this);
            }
            else if (!Engine.loading)
            {
                Wake();
            }
        }

        internal void Wake()
        {
            foreach (Component component in components.ToArray())
            {
                Engine.Awake(component);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.active && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub. Unity throws for an undefined
            // tag.
            return Engine.objects.Find(o => o.active && o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// This stand-in keeps no hierarchy: every object is its own root.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public Transform root
        {
            get { return this; }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Vector3 angles = rotation.eulerAngles;
            // Adds the angles to the stored Euler angles. Unity composes rotations, so results
            // differ when more than one axis turns.
            rotation = Quaternion.Euler(new Vector3(angles.x + xAngle, angles.y + yAngle, angles.z + zAngle));
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, at = Time.now + time });
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(call => ReferenceEquals(call.owner, this));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
