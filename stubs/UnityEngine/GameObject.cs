// Stand-in for the Unity engine's GameObject: a named, activatable holder of components; every one carries a RectTransform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        // Any Transform type asked for is already there (every object gets a RectTransform); other types are added.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Every object gets a RectTransform, where Unity gives a plain Transform unless a
            // RectTransform is asked for.
            transform = new RectTransform();
            transform.gameObject = this;
            this.components.Add(transform);
            Host.roots.Add(this);
            foreach (Type type in components)
            {
                if (!typeof(Transform).IsAssignableFrom(type))
                {
                    Host.AddComponent(this, type);
                }
            }
        }

        public GameObject() : this("New Game Object")
        {
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                Host.Refresh(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Host.AddComponent(this, typeof(T));
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found && !c.destroyed)
                {
                    return found;
                }
            }
            return default(T);
        }
    }
}
