// Stand-in for the Unity engine: only the members that the game's scripts call, plus the player loop
// (scenes, frames, script messages, contacts) that the host drives. Nothing is rendered.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector2(float x, float y);

    public record struct Vector3Int(int x, int y, int z);

    public record struct Vector3(float x, float y, float z)
    {
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static float Distance(Vector3 a, Vector3 b) =>
            System.MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        public static Vector3 MoveTowards(Vector3 from, Vector3 to, float maxDistance)
        {
            float distance = Distance(from, to);
            if (distance <= maxDistance) return to;
            float k = maxDistance / distance;
            return new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public record struct Color32(byte r, byte g, byte b, byte a);

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Return }

    public class RequireComponent : System.Attribute
    {
        public readonly System.Type type;
        public RequireComponent(System.Type type) { this.type = type; }
    }

    public class SerializeField : System.Attribute { }

    public class Object
    {
        public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);

        // The object is kept when the scene changes.
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
    }

    public class Sprite : Object { }

    public class Transform
    {
        public Vector3 position;
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal bool kept;
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Adds the components it requires first, then calls Awake and OnEnable, as the engine does.
        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent required in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType)) Add((Component)System.Activator.CreateInstance(required.type));
            return (T)Add(new T());
        }

        Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            Engine.Send(component, "Awake");
            Engine.Send(component, "OnEnable");
            return component;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class AudioSource : Component
    {
        public void Play() { }
    }

    public class BoxCollider2D : Component { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();

        // The text screen shows one world unit per cell, so a screen point is the same world point.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Resources
    {
        // No art is shipped: a blank object of the asked type stands in.
        public static Object Load(string path, System.Type type) => (Object)System.Activator.CreateInstance(type);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Input
    {
        internal static KeyCode[] down = new KeyCode[0];
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    // The player loop. The host sets build, which makes the objects of a scene by its name.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static System.Action<string> build;
        public static string scene;
        internal static string next;
        static readonly HashSet<Component> started = new HashSet<Component>();
        static HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();

        // Calls a script's message by name; an exception is printed and the frame goes on.
        public static void Send(Component script, string message, params object[] args)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(script, args); }
            catch (TargetInvocationException e) { System.Console.WriteLine(e.InnerException); }
        }

        // One frame: Update with the keys pressed in it, contacts, a scene change, then Start of new scripts.
        public static void Frame(params KeyCode[] keys)
        {
            Input.down = keys;
            foreach (var script in Scripts(objects).Where(started.Contains))
                if (script.gameObject.activeSelf) Send(script, "Update");
            Input.down = new KeyCode[0];
            Contacts();
            if (next != null) Load();
            foreach (var script in Scripts(objects))
                if (script.gameObject.activeSelf && started.Add(script)) Send(script, "Start");
        }

        static List<MonoBehaviour> Scripts(IEnumerable<GameObject> owners) =>
            owners.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static Vector3Int Cell(Vector3 p) => new Vector3Int((int)System.MathF.Floor(p.x), (int)System.MathF.Floor(p.y), 0);

        // Active objects with a BoxCollider2D on the same tile are in contact; a new contact is sent
        // to the scripts of each, with the other.
        static void Contacts()
        {
            var bodies = objects.Where(o => o.activeSelf && o.GetComponent<BoxCollider2D>() != null).ToList();
            var now = new HashSet<(GameObject, GameObject)>(from a in bodies from b in bodies
                where a != b && Cell(a.transform.position) == Cell(b.transform.position) select (a, b));
            foreach (var (a, b) in now.Except(contacts).ToList())
                foreach (var script in Scripts(new[] { a }))
                    Send(script, "OnCollisionEnter2D", new Collision2D { gameObject = b });
            contacts = now;
        }

        // Removes every object not kept, telling its scripts OnDisable, then builds the next scene.
        static void Load()
        {
            foreach (var o in objects.Where(o => !o.kept).ToList())
            {
                foreach (var script in Scripts(new[] { o })) Send(script, "OnDisable");
                objects.Remove(o);
            }
            scene = next;
            next = null;
            build(scene);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Only asks: the engine changes the scene at the end of the frame.
        public static void LoadScene(string name) => Engine.next = name;
    }
}

namespace UnityEngine.UI
{
    public class Button : Component { }
}

namespace UnityEngine.Tilemaps
{
    public class Tilemap : Component
    {
        readonly HashSet<Vector3Int> tiles = new HashSet<Vector3Int>();

        // Host side: places a tile, as a scene file does.
        public void SetTile(Vector3Int cell) => tiles.Add(cell);
        public bool HasTile(Vector3Int cell) => tiles.Contains(cell);
        public Vector3Int WorldToCell(Vector3 position) => Engine.Cell(position);
        public Vector3 GetCellCenterWorld(Vector3Int cell) => new Vector3(cell.x + 0.5f, cell.y + 0.5f, 0);
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
        public UnityEngine.Color32 color;
    }
}
