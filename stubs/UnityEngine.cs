// A plain stand-in for the Unity engine, which does not run here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace UnityEngine
{
    public class Object
    {
        public string name;
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            // Only this object's components are shallow-copied and its children are left behind,
            // whereas Unity's Instantiate clones the whole hierarchy.
            GameObject copy = new(original.name);
            original.components.ForEach(component => copy.Add((Component)component.MemberwiseClone()));
            copy.transform.parent = parent;
            return copy;
        }
        /// <summary>
        /// Removal is immediate and child objects stay in the scene, unlike Unity, which also
        /// destroys children and defers destruction to the end of the frame.
        /// </summary>
        public static void Destroy(GameObject gameObject) => GameObject.scene.Remove(gameObject);
    }
    public class GameObject : Object
    {
        public static List<GameObject> scene = new();
        internal List<Component> components = new();
        public Transform transform;
        public GameObject(string name, params Type[] componentTypes)
        {
            this.name = name;
            scene.Add(this);
            transform = new Transform { gameObject = this };
            componentTypes.ToList().ForEach(type => Add((Component)Activator.CreateInstance(type)));
        }
        internal void Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => scene.Find(gameObject => gameObject.name == name);
        /// <summary>
        /// Only non-public methods are found here, while Unity's SendMessage also calls public
        /// ones.
        /// </summary>
        public void SendMessage(string methodName) => components.ForEach(component => component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null));
    }
    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }
    public class MonoBehaviour : Component { }
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
        List<Transform> children => GameObject.scene.ConvertAll(gameObject => gameObject.transform).FindAll(child => child.parent == this);
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string name) => children.Find(child => child.gameObject.name == name);
    }
    public class Sprite : Object { }
    public class HideInInspector : Attribute { }
    public enum KeyCode { Delete }
    public static class Input
    {
        public static Vector3 mousePosition;
        public static KeyCode? heldKey;
        public static bool GetKey(KeyCode key) => key == heldKey;
    }
    public class Camera
    {
        public static Camera main = new();
        /// <summary>
        /// The position comes back unchanged, unlike Unity, which projects it through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
    public static class Mathf
    {
        public const float Rad2Deg = 180 / MathF.PI;
        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    }
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 forward => new(0, 0, 1);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    }
    public record struct Quaternion(float x, float y, float z, float w)
    {
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float half = angle / Mathf.Rad2Deg / 2, sine = MathF.Sin(half);
            return new(axis.x * sine, axis.y * sine, axis.z * sine, MathF.Cos(half));
        }
    }
    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new(1, 1, 1, 1);
        public static Color blue => new(0, 0, 1, 1);
    }
}
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color;
    }
}
namespace UnityEngine.EventSystems
{
    public enum EventTriggerType { PointerClick }
    public class BaseEventData { }
    public class EventTrigger : MonoBehaviour
    {
        public List<Entry> triggers = new();
        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new();
        }
        public class TriggerEvent
        {
            internal Action<BaseEventData> listeners;
            public void AddListener(Action<BaseEventData> call) => listeners += call;
        }
        public void OnPointerClick(BaseEventData eventData) => triggers.ForEach(entry => entry.callback.listeners?.Invoke(eventData));
    }
}
namespace UnityEngine.Networking
{
    public class CommandAttribute : Attribute { }
    public class ClientRpcAttribute : Attribute { }
    public class SyncVarAttribute : Attribute { }
    public record struct NetworkInstanceId(uint Value);
    public class NetworkBehaviour : MonoBehaviour
    {
        public bool isLocalPlayer, isServer;
        public NetworkInstanceId netId;
    }
    public static class NetworkServer
    {
        static uint lastId;
        public static void SpawnWithClientAuthority(GameObject gameObject, GameObject player)
        {
            lastId++;
            gameObject.components.OfType<NetworkBehaviour>().ToList().ForEach(behaviour => (behaviour.netId, behaviour.isServer) = (new(lastId), true));
        }
    }
}
