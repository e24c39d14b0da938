// A plain stand-in for the Unity engine, written from the scripts' calls, not from Unity's own
// source: objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies a prefab, or the object of a prefab's component, into the active scene with its
        /// components and their field values, and wakes the copy. For a component it returns the
        /// copy's component.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.transform.position = position;
            copy.components.AddRange(source.components.Select(component => component.CopyTo(copy)));
            Engine.Toggle(copy, true);
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        /// <summary>
        /// The object leaves the scene at the end of the frame.
        /// </summary>
        public static void Destroy(Object gameObject)
        {
            Engine.destroyed.Add((GameObject)gameObject);
        }

        /// <summary>
        /// The components of that type on the active objects of the scene.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// A new object belongs to the active scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool live => activeInHierarchy && Engine.objects.Contains(this);

        /// <summary>
        /// Turning an object on sends OnEnable (and Awake, the first time) to it and its active
        /// children; turning it off sends OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (wasActive != activeInHierarchy && Engine.objects.Contains(this))
            {
                Engine.Toggle(this, value);
            }
        }

        /// <summary>
        /// The first component of that type, or of a type derived from it.
        /// </summary>
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// For the host, which builds the scenes: the component wakes with its scene.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        /// <summary>
        /// What the screen shows of this component, or null.
        /// </summary>
        internal virtual string Shown => null;
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Runs the routine to its first yield; the engine resumes it when it is due.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        /// <summary>
        /// Set by the host: children follow their parent, their offset turned with it.
        /// </summary>
        public Transform parent;
        public Vector3 localPosition;
        private Vector3 angles;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.Turn(localPosition);
            set => localPosition = parent == null ? value : AboutZ(AboutY(value - parent.position, -parent.angles.y), -parent.angles.z);
        }

        /// <summary>
        /// Each angle is kept between 0 and 360.
        /// </summary>
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Vector3 up => Turn(new Vector3(0, 1, 0));

        public void Rotate(Vector3 eulers) => eulerAngles += eulers;

        private static float Wrap(float degrees) => degrees - 360 * MathF.Floor(degrees / 360);

        // Unity turns about Z, then X, then Y; the scripts turn only about Y (facing) and Z.
        private Vector3 Turn(Vector3 v) => AboutY(AboutZ(v, angles.z), angles.y);

        private static Vector3 AboutZ(Vector3 v, float degrees)
        {
            float c = MathF.Cos(degrees * MathF.PI / 180), s = MathF.Sin(degrees * MathF.PI / 180);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }

        private static Vector3 AboutY(Vector3 v, float degrees)
        {
            float c = MathF.Cos(degrees * MathF.PI / 180), s = MathF.Sin(degrees * MathF.PI / 180);
            return new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
        }
    }
}
