// Stand-in for the Unity engine: game objects and the components the scripts use. What a player
// would see or hear is printed through Engine.Log, on change only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        /// <summary>
        /// Any string is accepted as a tag; Unity throws when setting a tag that is not defined in
        /// the project.
        /// </summary>
        public string name, tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        // Active in the hierarchy: only while every parent is active too.
        public bool active => activeSelf && (transform.parent == null || transform.parent.gameObject.active);

        public void SetActive(bool value)
        {
            if(value != activeSelf)
            {
                activeSelf = value;
                Engine.Log(name + (value ? " shown" : " hidden"));
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(this, routine);
        }
    }

    // A sphere around its object's position.
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    // Moves with no walls to stop it.
    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
        }
    }

    public class Animator : Component
    {
        public float speed = 1;

        public void SetTrigger(string name)
        {
            // Only logs the name; unlike Unity's Animator, no trigger parameter is set and no
            // state changes.
            Engine.Log(gameObject.name + " animates " + name);
        }
    }

    public class AudioSource : Component
    {
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        private bool paused;

        public void Play()
        {
            isPlaying = true;
            paused = false;
            Engine.Log(gameObject.name + " plays");
        }

        public void Stop()
        {
            Change(false, false);
        }

        public void Pause()
        {
            if(isPlaying)
            {
                Change(false, true);
            }
        }

        public void UnPause()
        {
            if(paused)
            {
                Change(true, false);
            }
        }

        private void Change(bool playing, bool pause)
        {
            if(playing != isPlaying)
            {
                Engine.Log(gameObject.name + (playing ? " plays" : " stops"));
            }
            isPlaying = playing;
            paused = pause;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class ScriptableObject
    {
    }

    public class Texture2D
    {
    }
}
