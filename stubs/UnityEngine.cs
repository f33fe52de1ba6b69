// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call.
// Objects, components and the values they use; the player loop is in PlayerLoop.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine.EventSystems { }
namespace UnityEngine.SceneManagement { }

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject clone = Clone(original, parent);
            clone.name = original.name + "(Clone)";
            if (PlayerLoop.loaded && clone.activeInHierarchy)
            {
                PlayerLoop.Activate(clone, true);
            }
            return clone;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject go = new GameObject(original.name) { tag = original.tag };
            go.active = original.activeSelf;
            go.transform.parent = parent;
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localScale = original.transform.localScale;
            go.transform.eulerAngles = original.transform.eulerAngles;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                go.components.Add(component.CloneTo(go));
            }
            foreach (Transform child in original.transform.children)
            {
                Clone(child.gameObject, go.transform);
            }
            return go;
        }

        public static void Destroy(Object obj)
        {
            // Anything other than a GameObject is ignored here, whereas Unity's Destroy also
            // removes components and assets.
            if (obj is GameObject go)
            {
                PlayerLoop.pending.Add(go);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool active = true;
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.roots.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (PlayerLoop.loaded && was != activeInHierarchy)
            {
                PlayerLoop.Activate(this, value);
            }
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (PlayerLoop.loaded && activeInHierarchy && component is MonoBehaviour behaviour)
            {
                behaviour.Enable();
            }
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CloneTo(GameObject go)
        {
            // This is a shallow copy, so fields pointing at objects in the original hierarchy
            // still point there, whereas Unity's Instantiate redirects them to the matching
            // clones.
            Component clone = (Component)MemberwiseClone();
            clone.gameObject = go;
            if (clone is MonoBehaviour behaviour)
            {
                behaviour.awoken = behaviour.started = behaviour.enabledCalled = false;
            }
            return clone;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                if (parentTransform == null)
                {
                    PlayerLoop.roots.Remove(gameObject);
                }
                else
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value == null)
                {
                    PlayerLoop.roots.Add(gameObject);
                }
                else
                {
                    value.children.Add(this);
                }
            }
        }

        public Vector3 position
        {
            // Only parent positions are added; parent rotation and scale are ignored, whereas
            // Unity applies them.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Collider : Component { }

    public class Animator : Behaviour { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color;
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    // 没有声音设备：只记下正在放的片段
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;

        public void Play()
        {
            // isPlaying is never cleared here, whereas Unity's turns false when a clip that does
            // not loop ends.
            isPlaying = true;
        }
    }

    public class Animation : Behaviour
    {
        string playing;
        float end;

        public void Play(string clip)
        {
            playing = clip;
            // Every clip counts as one second long, whether it exists or not, whereas Unity plays
            // for the clip's own length.
            end = Time.time + 1f;
        }

        public bool IsPlaying(string clip) => playing == clip && Time.time < end;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : TextAsset, new()
        {
            // This reads a .json file beside the program and throws when it is missing, whereas
            // Unity loads a built asset and returns null when none matches.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return new T { name = Path.GetFileName(path), text = File.ReadAllText(file) };
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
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

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Sin(float f) => (float)Math.Sin(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed here, whereas Unity reports the real screen or window.
        /// </summary>
        public static int width = 720;
        public static int height = 1280;
    }

    public static class RenderSettings
    {
        public static float fogDensity;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>
        /// Errors go to standard output the same way as Log, whereas Unity records them as errors.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine(message);
    }

    // 存档：键值写进存档目录里的一个文件（环境变量 BALLGAME_SAVE 指定目录，默认 save）
    public static class PlayerPrefs
    {
        internal static string loadedFile;
        static Dictionary<string, string> values;

        static string File => Path.Combine(Environment.GetEnvironmentVariable("BALLGAME_SAVE") ?? "save", "PlayerPrefs.json");

        static Dictionary<string, string> Values
        {
            get
            {
                if (loadedFile != File)
                {
                    loadedFile = File;
                    values = System.IO.File.Exists(loadedFile)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(loadedFile))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;

        public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;

        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out string value) ? value : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value.ToString();

        public static void SetFloat(string key, float value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);

        public static void SetString(string key, string value) => Values[key] = value;

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(File)));
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Values));
        }
    }
}
