// Stand-in for the game engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform). The engine itself is not rebuilt: this holds only what the
// scripts call, with the lifecycle they rely on (see Engine.cs).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Removes a component from its GameObject, calling OnDisable first if it was enabled.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Unity's Destroy waits until the end of the frame, also takes GameObjects and sends
            // OnDestroy; this stub removes the component at once, and the cast fails for anything
            // that is not a Component.
            Component component = (Component)obj;
            if (component.gameObject.activeSelf && component is Behaviour behaviour && behaviour.enabled)
            {
                Engine.Send(behaviour, "OnDisable");
            }
            component.gameObject.components.Remove(component);
        }

        /// <summary>
        /// A copy with the same name, position, active state and copies of the components.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            // Unity adds a (Clone) suffix to the copy's name; this stub keeps the original name.
            GameObject copy = new GameObject(original.name);
            copy.activeSelf = false;
            copy.transform.position = original.transform.position;
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.SetActive(original.activeSelf);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public Transform transform;
        public bool activeSelf { get; internal set; } = true;
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        /// <summary>
        /// Any GameObject with that name, active or not.
        /// </summary>
        public static GameObject Find(string name)
        {
            // Unity's GameObject.Find returns only active objects.
            return all.Find(go => go.name == name);
        }

        /// <summary>
        /// The first activation wakes each component (Awake, then OnEnable); later ones only enable
        /// them. Deactivating disables them and stops their coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            foreach (Component component in components.ToArray())
            {
                if (value) Engine.Wake(component);
                else if (component is Behaviour behaviour && behaviour.enabled) Engine.Send(behaviour, "OnDisable");
            }
            if (!value) Engine.StopCoroutines(routine => routine.owner.gameObject == this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf) Engine.Wake(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T match) return match;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        internal bool awake, started;
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (awake && gameObject.activeSelf) Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopCoroutines(running => running.routine == routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(running => running.owner == this);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Repeat { owner = this, methodName = methodName, next = Engine.now + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(repeat => repeat.owner == this && repeat.methodName == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>
        /// The parent's position plus localPosition.
        /// </summary>
        public Vector3 position
        {
            // Unity also applies the parent's rotation and scale; this stub only adds the
            // positions.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// Keeps the world position.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent = newParent;
            position = world;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }
}
