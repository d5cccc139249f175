// A stand-in for the Unity engine: its objects and components. Nothing is drawn or played; what a
// player would see or hear change is written to standard output as "<object name>: <what>".
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A destroyed object still differs from null here. Unity's Object overloads == so that a
    /// destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        public static void Destroy(Object obj, float t = 0.0f)
        {
            Engine.Destroy(obj, t);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    // Each component is copied field by field, so any field that points at another
                    // object of the original still points there. Unity instead repoints references
                    // inside the copied object to the clone.
                    clone.Add(component.Clone());
                }
            }
            Console.WriteLine(clone.name + ": spawned at " + position);
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(o => o.tag == tag);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.Find(c => c is T) as T;
        }

        internal void Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (Engine.objects.Contains(this))
            {
                Engine.components.Add(component);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public virtual bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            // Runs to its first yield at once, as Unity does.
            if (Engine.Resume(routine))
            {
                Engine.coroutines.Add((this, routine));
            }
        }

        public void StopAllCoroutines()
        {
            Engine.coroutines.RemoveAll(c => c.owner == this);
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        private Sprite shown;

        public Sprite sprite
        {
            get { return shown; }
            set
            {
                Engine.Change(this, "sprite", "sprite " + shown?.name, "sprite " + value?.name);
                shown = value;
            }
        }
    }

    public class AudioSource : Component
    {
        private bool playing;

        public AudioClip clip { get; set; }

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            playing = true;
            Console.WriteLine(gameObject.name + ": plays " + clip.name);
        }

        public void Stop()
        {
            if (playing)
            {
                Console.WriteLine(gameObject.name + ": stops");
            }
            playing = false;
        }
    }

    public enum ForceMode2D
    {
        Impulse
    }

    public class Rigidbody2D : Component
    {
        private Vector3 velocity;

        // An impulse on a body of mass 1; there is no gravity.
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = velocity + new Vector3(force.x, force.y, 0.0f);
        }

        internal void Move()
        {
            transform.position = transform.position + velocity * Time.deltaTime;
        }
    }
}
