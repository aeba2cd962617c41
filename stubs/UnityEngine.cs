// A plain stand-in for the Unity engine, which hosts the scripts: only what they and the engine's part use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Audio { }
namespace UnityEngine.SceneManagement { }

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
    }

    public struct Quaternion { public float x, y, z, w; }

    public static class Time { public static float deltaTime, time; }

    public class Object
    {
        public string name;
        float destroyTime = float.PositiveInfinity;
        /// <summary>
        /// Unlike Unity, which removes the object after the frame or after t seconds, this stub
        /// only stores a deadline that the bool conversion below checks against Time.time.
        /// </summary>
        public static void Destroy(Object obj, float t = 0.0f) => obj.destroyTime = Time.time + t;
        public static implicit operator bool(Object obj) => obj is not null && Time.time < obj.destroyTime;
    }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).OfType<T>().FirstOrDefault();

        /// <summary>
        /// Here a message that no component handles passes silently, whereas Unity logs an error by
        /// default.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                try
                {
                    method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                }
                catch (TargetInvocationException e)
                {
                    Console.Error.WriteLine(e.InnerException);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class MonoBehaviour : Component { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object { public Shader shader; }

    public class Shader : Object
    {
        /// <summary>
        /// Unity returns null for an unknown shader name, but this stub always returns a new shader
        /// with that name.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Collider : Component { public bool enabled = true; }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component { public Vector3 velocity, angularVelocity; }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
