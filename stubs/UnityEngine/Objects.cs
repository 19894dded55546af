// A plain stand-in for the Unity engine: its objects, components and frames, only as far as the
// game's scripts and the example's host part use them. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, whose Object overrides == so that a destroyed object compares equal to null,
    /// this class keeps reference equality, so a held reference to a removed object stays non-null.
    /// </summary>
    public class Object
    {
        /// <summary>Puts a copy of the prefab, with copies of its components, into the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)", false);
            copy.components.Clear();
            foreach (var component in original.components)
            {
                copy.Add(component.Copy());
            }
            copy.transform.position = position;
            copy.Enter();
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Unity destroys at the end of the frame and also removes components; this stub
            // handles only a GameObject, which leaves the scene at once.
            if (obj is GameObject gameObject && Engine.scene.Remove(gameObject))
            {
                gameObject.inScene = false;
            }
        }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.scene.SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string name;
        internal bool inScene;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object in the loaded scene.</summary>
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            Add(new Transform());
            if (inScene)
            {
                Enter();
            }
        }

        public Transform transform => (Transform)components[0];

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name);

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (inScene)
            {
                Engine.Send(component, "Awake");
            }
            return component;
        }

        internal void Enter()
        {
            inScene = true;
            Engine.scene.Add(this);
            foreach (var component in components.ToList())
            {
                Engine.Send(component, "Awake");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// A shallow copy: a field pointing at part of the prefab still points there, whereas
        /// Unity's Instantiate repoints such fields to the matching part of the copy.
        /// </summary>
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Transform parent;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield; Engine.Frame resumes it when its wait is over.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    /// <summary>
    /// Not part of Unity: the host's side of the stand-in. It runs the frames, holds keys down, reports
    /// touches, makes prefabs and builds each scene that SceneManager.LoadScene names.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> coroutines =
            new List<(MonoBehaviour, IEnumerator, float)>();
        static float clock;

        public static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();
        public static Action<string> SceneBuilder;

        /// <summary>An object outside the scene: not found, not run, only copied by Instantiate.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            clock += deltaTime;
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.transform.position += new Vector3(body.velocity.x * deltaTime, body.velocity.y * deltaTime, 0);
            }

            var behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.gameObject.inScene))
            {
                Send(behaviour, "Update");
            }
            foreach (var coroutine in coroutines.Where(c => !c.owner.gameObject.inScene || clock >= c.due).ToList())
            {
                coroutines.Remove(coroutine);
                if (coroutine.owner.gameObject.inScene)
                {
                    Resume(coroutine.owner, coroutine.routine);
                }
            }

            if (SceneManagement.SceneManager.pending is string next)
            {
                scene.ForEach(g => g.inScene = false);
                scene.Clear();
                coroutines.Clear();
                SceneManagement.SceneManager.Loaded(next);
                SceneBuilder(next);
            }
        }

        /// <summary>Reports that two objects touch: each script on either gets OnCollisionEnter2D.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                foreach (var component in self.components.ToList())
                {
                    Send(component, "OnCollisionEnter2D", new Collision2D(other));
                }
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((owner, routine, clock + ((routine.Current as WaitForSecondsRealtime)?.waitTime ?? 0)));
            }
        }

        internal static void Send(Component component, string message, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            component.GetType().GetMethod(message, flags)?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
