// Stand-in for the Unity engine (UnityEngine): the parts of it that the game's scripts call, doing
// their work without rendering or geometry. Frames, scenes and the player's input are run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Takes effect at once in this stub; Unity destroys the object only after the current
        /// frame's update loop.
        /// </summary>
        public static void Destroy(Object obj) => Host.Destroy(obj);

        public static void DontDestroyOnLoad(Object target) =>
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.Add(this);
        }

        /// <summary>The active object of that name; a blank one where the scene never had one.</summary>
        public static GameObject Find(string name) => Host.Find(name);

        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) => active = value;

        /// <summary>
        /// The attached component of that type. One of the engine's own parts is attached blank where
        /// none is; a script never is.
        /// </summary>
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        internal Component GetComponent(Type type)
        {
            var found = components.FirstOrDefault(type.IsInstanceOfType);
            if (found != null || typeof(MonoBehaviour).IsAssignableFrom(type))
                return found;
            // Unity returns null here instead of attaching a component.
            return Attach(type == typeof(Collider) ? typeof(BoxCollider) : type);
        }

        public T AddComponent<T>() where T : Component => (T)Attach(typeof(T));

        Component Attach(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType))
                    Attach(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Calls the method of that name, public or not, on every script of an active object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!active)
                return;
            // A method that no script has is passed over silently, whereas Unity's SendMessage by
            // default logs an error when nothing receives it.
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                if (script.alive)
                    script.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        internal bool alive = true;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time);

        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public static void print(object message) => Console.WriteLine(message);

        internal void Call(string methodName, object value = null)
        {
            var method = Host.Method(GetType(), methodName);
            if (method != null)
                method.Invoke(this, System.Reflection.BindingFlags.DoNotWrapExceptions, null,
                    method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    /// <summary>Places without rotation or scale of the parent: a child moves with its parent.</summary>
    public sealed class Transform : Component
    {
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 eulerAngles { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var keep = position;
                parentTransform = value;
                position = keep;
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float this[int index]
        {
            // Any index but 0 or 1 reads or writes z; Unity throws IndexOutOfRangeException for an
            // index outside 0 to 2.
            get => index == 0 ? x : index == 1 ? y : z;
            set
            {
                if (index == 0) x = value;
                else if (index == 1) y = value;
                else z = value;
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type) => this.type = type;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public sealed class BoxCollider : Collider { }

    public sealed class Collision
    {
        public GameObject gameObject { get; }

        internal Collision(GameObject other) => gameObject = other;
    }

    public sealed class SpriteRenderer : Component
    {
        public bool enabled { get; set; } = true;
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public sealed class Animator : Behaviour { }

    public sealed class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public float emissionRate { get; set; } = 10;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>The screen is the world: a screen point is the world point.</summary>
    public sealed class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only Escape can ever be down here; Unity reports any key.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && Host.escapeDown;
    }

    public static class Application
    {
        public static int loadedLevel => Host.loadedLevel;

        public static void LoadLevel(int index) => Host.RequestLoad(index);

        /// <summary>
        /// Only prints the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }
}

namespace UnityEngine.UI
{
    public sealed class Image : Component
    {
        float fill = 1;

        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }

    public sealed class Text : Component
    {
        public string text { get; set; } = "";
    }

    public sealed class Button : Component { }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) =>
            Host.RequestLoad(Host.SceneIndex(sceneName));

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) =>
            Host.RequestLoad(sceneBuildIndex);
    }
}
