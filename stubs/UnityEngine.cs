// Stand-in for the Unity engine (UnityEngine), not Unity itself: only the members that the game's
// scripts call, and the lifecycle they rely on (Awake, OnEnable, Start, Update, Invoke). The player
// stand-in (Player.cs) loads the scene and runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>Every live game object, in the order it was made.</summary>
        internal static readonly List<GameObject> m_gameObjects = new List<GameObject>();

        bool m_destroyed;

        public string name { get; set; }

        public static void Destroy(Object _object)
        {
            _object.m_destroyed = true;
            if (_object is GameObject gameObject)
            {
                m_gameObjects.Remove(gameObject);
                gameObject.m_components.ForEach(Destroy);
            }
        }

        /// <summary>The first component of type T on an active object.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return m_gameObjects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).FirstOrDefault(found => found != null);
        }

        static bool IsNull(Object _object) => ReferenceEquals(_object, null) || _object.m_destroyed;

        /// <summary>As in Unity, a destroyed object equals null.</summary>
        public static bool operator ==(Object _a, Object _b) => IsNull(_a) ? IsNull(_b) : ReferenceEquals(_a, _b);
        public static bool operator !=(Object _a, Object _b) => !(_a == _b);
        public override bool Equals(object _other) => _other is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        bool m_activeSelf = true;

        public GameObject(string _name)
        {
            name = _name;
            m_gameObjects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)m_components[0];
        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy => m_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string _name) => m_gameObjects.FirstOrDefault(go => go.name == _name && go.activeInHierarchy);

        public void SetActive(bool _value)
        {
            bool wasActive = activeInHierarchy;
            m_activeSelf = _value;
            if (!wasActive && activeInHierarchy)
            {
                Activate();
            }
        }

        /// <summary>Awake (once) and OnEnable for this object and the children it brings into the hierarchy.</summary>
        void Activate()
        {
            foreach (MonoBehaviour behaviour in m_components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Enable();
            }
            foreach (Transform child in transform.m_children.ToList())
            {
                if (child.gameObject.m_activeSelf)
                {
                    child.gameObject.Activate();
                }
            }
        }

        public T GetComponent<T>() => m_components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type _type)
        {
            Component component = (Component)Activator.CreateInstance(_type);
            component.m_gameObject = this;
            m_components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
            {
                behaviour.Enable();
            }
            return component;
        }

        /// <summary>Calls the method on every script of this object; as in Unity, not while it is inactive.</summary>
        public void SendMessage(string _methodName)
        {
            if (activeInHierarchy)
            {
                Send(_methodName);
            }
        }

        /// <summary>Calls the method on every script of this object, shown or hidden; false when none has it.</summary>
        internal bool Send(string _methodName)
        {
            bool found = false;
            foreach (MonoBehaviour behaviour in m_components.OfType<MonoBehaviour>().ToList())
            {
                found |= behaviour.Send(_methodName);
            }
            return found;
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject.transform;
        public T GetComponent<T>() => m_gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> m_children = new List<Transform>();
        Transform m_parent;

        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get => m_parent;
            set
            {
                m_parent?.m_children.Remove(this);
                m_parent = value;
                m_parent?.m_children.Add(this);
            }
        }

        /// <summary>The descendant at a path of child names such as "a/b/c", shown or hidden; null when there is none.</summary>
        public Transform FindChild(string _path)
        {
            Transform found = this;
            foreach (string childName in _path.Split('/'))
            {
                found = found?.m_children.FirstOrDefault(child => child.gameObject.name == childName);
            }
            return found;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Pending Invokes: due time (scaled), target and method, in the order they were asked for.</summary>
        static readonly List<(float due, MonoBehaviour target, string method)> m_invokes = new List<(float, MonoBehaviour, string)>();

        bool m_awoken;
        bool m_started;

        public void Invoke(string _methodName, float _time) => m_invokes.Add((Time.time + _time, this, _methodName));

        public void CancelInvoke() => m_invokes.RemoveAll(invoke => invoke.target == this);

        /// <summary>Calls a method without parameters by name, private ones too; false when there is none.</summary>
        internal bool Send(string _methodName)
        {
            MethodInfo method = GetType().GetMethod(_methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            return method != null;
        }

        internal void Enable()
        {
            if (!m_awoken)
            {
                m_awoken = true;
                Send("Awake");
            }
            if (enabled)
            {
                Send("OnEnable");
            }
        }

        static List<MonoBehaviour> Running() => m_gameObjects.Where(go => go.activeInHierarchy).SelectMany(go => go.m_components.OfType<MonoBehaviour>()).Where(behaviour => behaviour.enabled).ToList();

        /// <summary>A new scene: no pending Invokes, time and input back to their start.</summary>
        internal static void ResetLoop()
        {
            m_invokes.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Input.m_keysDown.Clear();
        }

        /// <summary>Start, once, for each running script that has not had it.</summary>
        internal static void RunStarts()
        {
            foreach (MonoBehaviour behaviour in Running().Where(behaviour => !behaviour.m_started))
            {
                behaviour.m_started = true;
                behaviour.Send("Start");
            }
        }

        /// <summary>One frame of that many unscaled seconds: Starts, the Invokes now due in order, then Update.</summary>
        internal static void RunFrame(float _seconds)
        {
            Time.deltaTime = _seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            RunStarts();
            while (true)
            {
                var due = m_invokes.Where(invoke => invoke.due <= Time.time).OrderBy(invoke => invoke.due).FirstOrDefault();
                if (due.target is null)
                {
                    break;
                }
                m_invokes.Remove(due);
                if (due.target != null)
                {
                    due.target.Send(due.method);
                }
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Send("Update");
                }
            }
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float _x, float _y, float _z)
        {
            x = _x;
            y = _y;
            z = _z;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float _r, float _g, float _b)
        {
            r = _r;
            g = _g;
            b = _b;
            a = 1f;
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip _clip) => Console.WriteLine("sound: " + _clip.name);
    }

    public class Animator : Behaviour { }

    public class Camera : Behaviour
    {
        public static Camera main => FindObjectOfType<Camera>();
    }

    public static class Resources
    {
        /// <summary>The file of that name, with any extension, under the program's Resources folder; null when there is none.</summary>
        public static T Load<T>(string _path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(_path));
            string fileName = Path.GetFileName(_path);
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, fileName + ".*").Length == 0)
            {
                return null;
            }
            T asset = (T)Activator.CreateInstance(typeof(T));
            asset.name = fileName;
            return asset;
        }
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> m_keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode _key) => m_keysDown.Contains(_key);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Debug
    {
        public static void Log(object _message) => Console.WriteLine(_message);
    }
}

namespace UnityEngine.EventSystems { }
