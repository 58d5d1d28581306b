// Stands in for the Unity engine: objects, game objects, components and behaviours.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// The rotation argument is ignored in this stub, unlike Unity, which gives the copy that
        /// rotation.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = Copy(source, position - source.transform.position, null);
            Engine.Awake(copy);
            if (original is GameObject) return copy;
            return copy.components[source.components.IndexOf((Component)original)];
        }

        static GameObject Copy(GameObject source, Vector3 offset, Transform parent)
        {
            var go = new GameObject(parent == null ? source.name + "(Clone)" : source.name, false);
            go.layer = source.layer;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = go;
                if (clone is MonoBehaviour b) b.awoken = b.started = false;
                go.components.Add(clone);
            }
            go.transform.position = source.transform.position + offset;
            go.transform.SetParent(parent);
            Engine.scene.Add(go);
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, offset, go.transform);
            return go;
        }

        /// <summary>Takes a game object out of the scene at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Destroying a component does nothing in this stub, unlike Unity, which removes that
            // component.
            if (obj is GameObject go) Engine.doomed.Add(go);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public int layer;

        /// <summary>A new object in the scene.</summary>
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            if (inScene) Engine.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GUIText guiText => GetComponent<GUIText>();

        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject go in Engine.scene)
            {
                if (go.name != path[0] || (path.Length > 1 && go.transform.parent != null)) continue;
                Transform found = path.Length == 1 ? go.transform : go.transform.Find(string.Join("/", path.Skip(1)));
                if (found != null) return found.gameObject;
            }
            return null;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake waits for the next Frame in this stub, unlike Unity, which calls Awake inside
            // AddComponent on an active object.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public AudioSource audio => GetComponent<AudioSource>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public GUIText guiText => GetComponent<GUIText>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform p)
        {
            // The old parent keeps the child in its list in this stub, unlike Unity, which moves
            // the child out of the old parent.
            parent = p;
            if (p != null) p.children.Add(this);
        }

        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        /// <summary>Moves in world space: nothing that src/ moves this way is ever turned.</summary>
        public void Translate(float x, float y, float z) => position = position + new Vector3(x, y, z);

        /// <summary>No renderer reads a rotation, so turning changes nothing that is kept.</summary>
        public void Rotate(float x, float y, float z) { }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the named message (Awake, Start, Update, OnGUI, ...) where this behaviour has it, public or not.</summary>
        internal void Send(string message, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }
    }
}
