// Stand-in for the Unity engine and its Android player class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public class SerializeField : Attribute { }

    public class GameObject
    {
        public static readonly List<GameObject> all = new();
        private readonly List<Component> components = new();
        public string name, tag;
        public readonly Transform transform;

        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); all.Add(this); }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(o => o.tag == tag);

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components)
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition, localScale;

        public Vector3 position
        {
            // Parent offsets are only added here, ignoring rotation and scale, unlike Unity.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value + parent.position * -1;
        }

        public Transform Find(string name) => GameObject.all.FirstOrDefault(o => o.transform.parent == this && o.name == name)?.transform;
        public void Translate(Vector3 translation) => localPosition += translation;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force)
        {
            // Velocity changes by force times fixedDeltaTime with no mass, and bodies never move
            // on their own here, unlike under Unity's physics.
            velocity.x += force.x * Time.fixedDeltaTime;
            velocity.y += force.y * Time.fixedDeltaTime;
        }
    }

    public class Collider2D : Component { }

    /// <summary>
    /// Both steps are fixed at 0.02 s here, while Unity's deltaTime follows the real frame time.
    /// </summary>
    public static class Time { public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f; }

    public static class Random
    {
        private static readonly System.Random random = new();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Input
    {
        public static readonly HashSet<string> held = new();
        public static int touchCount;
        /// <summary>
        /// Gives 1 only while a key of that exact name is held and 0 otherwise, with none of
        /// Unity's axis settings or smoothing.
        /// </summary>
        public static float GetAxis(string axisName) => GetKey(axisName) ? 1 : 0;
        public static bool GetKey(string name) => held.Contains(name);
    }

    public enum ScreenOrientation { LandscapeLeft, AutoRotation }

    public static class Screen
    {
        public static ScreenOrientation orientation;
        public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight;
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    // A loaded class, found by its full name, stands for the Java class.
    public class AndroidJavaObject
    {
        protected Type type;
        public T GetStatic<T>(string fieldName) => (T)type.GetField(fieldName).GetValue(null);
        public void CallStatic(string methodName, params object[] args) => type.GetMethod(methodName).Invoke(null, args);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { type = Type.GetType(className); }
    }
}

namespace UnityEngine.UI
{
    public class Text { public string text; }
    public class InputField { public string text; }
}

namespace com.unity3d.player
{
    public class UnityPlayer { public static UnityEngine.AndroidJavaObject currentActivity; }
}
