// Stand-in for the Unity engine's object model: GameObjects with components, the parent chain,
// MonoBehaviour messages and coroutines, and the frame loop that the start (player/Program.cs)
// drives. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a GameObject can be cloned here, and only its own components, shallow-copied. Its
        /// children are left out, and the clone is active even when the original is not, whereas
        /// Unity copies the whole hierarchy and keeps the original's active state.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var source = original as GameObject;
            var clone = new GameObject(source.name + "(Clone)");
            clone.components.Clear();
            foreach (var component in source.components)
            {
                var copy = component.Copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            clone.transform.parent = parent;
            return clone as T;
        }

        /// <summary>
        /// Takes the object and everything under it out of the scene at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // A component passed in matches no GameObject, so nothing is removed, while Unity
            // would remove that component.
            foreach (var go in GameObject.all.ToArray())
            {
                for (var t = go.transform; t != null; t = t.parent)
                {
                    if (t.gameObject == obj)
                    {
                        go.destroyed = true;
                        GameObject.all.Remove(go);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A component passed in fails the cast and throws here, while Unity accepts a component
        /// and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keptOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, keptOnLoad;

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<RectTransform>();
            all.Add(this);
        }

        public Transform transform
        {
            get { return GetComponent<Transform>(); }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 eulerAngles;
        public Vector3 localPosition;
    }

    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>
        /// As in Unity, the routine runs at once up to its first yield.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new PlayerLoop.Coroutine { owner = this, routine = routine };
            if (coroutine.Step())
                PlayerLoop.coroutines.Add(coroutine);
        }

        internal void Send(string message)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
                ((Action)method.CreateDelegate(typeof(Action), this))();
        }
    }

    /// <summary>
    /// One frame: Update, then the coroutines that are due, then a pending scene load, then Awake
    /// for every new active component before any Start, so a frame's outcome is seen after it.
    /// </summary>
    public static class PlayerLoop
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float resumeAt;

            public bool Step()
            {
                if (!routine.MoveNext())
                    return false;
                var wait = routine.Current as WaitForSeconds;
                resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
                return true;
            }
        }

        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        static IEnumerable<MonoBehaviour> Live(Func<MonoBehaviour, bool> state)
        {
            return GameObject.all.ToArray().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.GetComponents<MonoBehaviour>()).Where(state).ToArray()
                .Where(mb => !mb.gameObject.destroyed);
        }

        public static void Frame()
        {
            foreach (var mb in Live(mb => mb.started))
                mb.Send("Update");

            foreach (var coroutine in coroutines.ToArray())
            {
                var owner = coroutine.owner.gameObject;
                if (owner.destroyed || !owner.activeInHierarchy || (Time.time >= coroutine.resumeAt && !coroutine.Step()))
                    coroutines.Remove(coroutine);
            }

            SceneManagement.SceneManager.LoadPending();

            foreach (var mb in Live(mb => !mb.awoken))
            {
                mb.awoken = true;
                mb.Send("Awake");
            }
            foreach (var mb in Live(mb => mb.awoken && !mb.started))
            {
                mb.started = true;
                mb.Send("Start");
            }

            Time.time += 1f / 60;
            Input.keysUp.Clear();
        }
    }
}
