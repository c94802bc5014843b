// Stand-in for the Unity engine's object model (not a rebuild): objects, components, behaviours and
// transforms, with only the members that the game's scripts and the example host call. Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public class Object {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        // Takes effect at the end of the frame; a GameObject goes with its children.
        public static void Destroy(Object obj) => Engine.destroying.Add(obj);

        // The root of the object survives level loads.
        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            go.transform.root.gameObject.survives = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool survives;

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name, params Type[] components) {
            this.name = name;
            transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) {
                AddComponent(type);
            }
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only flips the flag. Unity also calls OnDisable or OnEnable on the object's behaviours
        /// when activity changes.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type) {
            if (type.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(type) != null) {
                return null;
            }
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
                if (GetComponent(required.type) == null) {
                    AddComponent(required.type);
                }
            }
            // Unity runs Awake, and OnEnable for an active object, as a behaviour is added. Here
            // the component is only created and attached, and no Awake or OnEnable is ever called.
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        internal Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

        /// <summary>
        /// Unity skips inactive objects and by default logs an error when no component has the
        /// method. This stub calls every MonoBehaviour regardless and stays silent.
        /// </summary>
        public void SendMessage(string methodName, object value = null) {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
                Engine.Call(behaviour, methodName, value);
            }
        }

        // Active objects only, children included.
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        // Runs at once up to the first yield; the rest is resumed by the frames.
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));

        public void StopCoroutine(Coroutine routine) => Engine.Stop(routine);

        public void Invoke(string methodName, float time) => StartCoroutine(CallLater(methodName, time));

        IEnumerator CallLater(string methodName, float time) {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }

        public static void print(object message) => Debug.Log(message);
    }

    // Position is world: the parent's position plus localPosition; the parent's rotation and scale are ignored.
    public class Transform : Component {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation = new Quaternion(0, 0, 0, 1);

        public Vector3 position {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Quaternion rotation { get => localRotation; set => localRotation = value; }

        public Vector3 eulerAngles {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        // Setting it keeps the world position.
        public Transform parent {
            get => parentTransform;
            set {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        internal Transform root => parentTransform == null ? this : parentTransform.root;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        /// <summary>
        /// Unity's Translate moves along the object's own rotated axes by default; this one always
        /// moves along world axes.
        /// </summary>
        public void Translate(Vector3 translation) => position = position + translation;
    }

    public class RectTransform : Transform {
    }
}
