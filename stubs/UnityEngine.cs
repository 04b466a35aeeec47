// A plain stand-in for the Unity engine's API: what src/ calls and example/Host.cs needs, no more.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public record struct Vector2(float x, float y)
    {
        public static Vector2 up => new(0, 1);
        public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 left => new(-1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion { }
    public class Transform { public Vector3 position; public Quaternion rotation; }

    public class GameObject
    {
        public static List<GameObject> scene = new();  // the loaded scene's objects
        public string name, tag;
        public bool activeSelf = true, kept;
        public Transform transform = new();
        public List<Component> components = new();
        public GameObject(string name) { this.name = name; scene.Add(this); }
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;
        public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>
        /// Removes the object at once, unlike Unity, which destroys it only after the current
        /// frame's updates.
        /// </summary>
        public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);
        public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            foreach (var c in original.components)
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            return copy;
        }
    }

    public class MonoBehaviour : Component { }
    public class AudioSource : Component { public float volume = 1; }
    public class Rigidbody2D : Component { public Vector2 velocity; }
    public class Collider2D : Component { public Vector2 offset, size; public bool isTrigger; }
    public class Collision2D { public GameObject gameObject; }
    public class ContextMenu : Attribute { public ContextMenu(string name) { } }
    public enum KeyCode { None, Space }

    public static class Input
    {
        public static KeyCode down;  // held down for one frame
        public static bool GetKeyDown(KeyCode key) => down == key;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// A fixed 1/60 s per frame scaled by timeScale, unlike Unity, which measures the real
        /// frame time.
        /// </summary>
        public static float deltaTime => timeScale / 60;
    }

    public static class PlayerPrefs
    {
        public const string path = "prefs.txt";
        /// <summary>
        /// Saved values are re-read from key=value lines in prefs.txt in the working directory, and
        /// each Set writes the file at once, whereas Unity keeps them in platform storage.
        /// </summary>
        static Dictionary<string, string> Load() =>
            File.Exists(path) ? File.ReadLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new();
        static string Get(string key, object defaultValue) => Load().GetValueOrDefault(key, defaultValue.ToString());
        static void Set(string key, object value) =>
            File.WriteAllLines(path, Load().Where(p => p.Key != key).Select(p => p.Key + "=" + p.Value).Append(key + "=" + value));
        public static int GetInt(string key, int defaultValue = 0) => int.Parse(Get(key, defaultValue));
        public static float GetFloat(string key, float defaultValue = 0) => float.Parse(Get(key, defaultValue));
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
    }

    public static class Application
    {
        public static bool quitting;
        public static void Quit() => quitting = true;
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class Random
    {
        public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }
    public class Slider : Component { public float value; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static object requested;  // a name or build index, loaded in the next frame
        public static void LoadScene(string name) => requested = name;
        public static void LoadSceneAsync(string name) => requested = name;
        public static void LoadSceneAsync(int index) => requested = index;
    }
}
