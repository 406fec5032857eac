// Stand-in for the Unity engine: the scene objects, with only the members that the game's scripts
// call and those that the start needs to build a scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Marks the object at once, unlike Unity, which destroys it only after the current frame.
        /// </summary>
        public static void Destroy(Object obj) => obj.destroyed = true;

        /// <summary>
        /// Inactive objects count here, unlike Unity, which skips them; FindGameObjectWithTag
        /// likewise ignores activeSelf.
        /// </summary>
        public static Object FindObjectOfType(Type type) =>
            GameObject.all.SelectMany(g => g.components).FirstOrDefault(c => c.Alive && type.IsInstanceOfType(c));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal bool Alive => !destroyed && !gameObject.destroyed;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new();
        internal readonly List<Component> components = new();
        public string tag;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => !g.destroyed && g.tag == tag);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);

        public void LookAt(Vector3 worldPosition)
        {
            float x = worldPosition.x - position.x, y = worldPosition.y - position.y, z = worldPosition.z - position.z;
            float length = MathF.Sqrt(x * x + y * y + z * z);
            forward = new Vector3(x / length, y / length, z / length);
        }
    }
}
