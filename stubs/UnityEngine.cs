// Stand-in for the Unity engine (UnityEngine.dll), which no machine or registry here has. It is not a
// rebuild of Unity: it holds only the members that the game's scripts call, plus Engine, the host's part
// (scene, clock, loop step, input, reset) that the example and the tests use to build a level in code and
// step its frames. There is no rendering, sound device, physics solver or scene file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {
        public string name;

        // A GameObject leaves the scene with its children; a component leaves its object. Pending
        // Invokes of what is destroyed are dropped.
        public static void Destroy(Object obj) {
            if (obj is GameObject go) {
                foreach (Transform child in go.transform.Children()) {
                    Destroy(child.gameObject);
                }
                Engine.scene.Remove(go);
                Engine.invokes.RemoveAll(i => i.target.gameObject == go);
            } else if (obj is Component component) {
                component.gameObject.components.Remove(component);
                Engine.invokes.RemoveAll(i => i.target == component);
            }
        }

        // Copies a GameObject into the scene, active as a prefab's instance is, with a shallow copy of
        // each component.
        public static Object Instantiate(Object original) {
            GameObject from = (GameObject)original;
            GameObject copy = new GameObject(from.name) { tag = from.tag, layer = from.layer };
            copy.transform.position = from.transform.position;
            copy.transform.rotation = from.transform.rotation;
            foreach (Component component in from.components.Where(c => !(c is Transform))) {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) {
                    behaviour.started = false;
                }
                copy.components.Add(clone);
            }
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Object => Engine.scene.SelectMany(go => go.components.Prepend<Object>(go)).OfType<T>().ToArray();
    }

    public class GameObject : Object {
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public GameObject gameObject => this;
        public AudioSource audio => GetComponent<AudioSource>();

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // Looks on this object first, then on its children.
        public T GetComponentInChildren<T>() where T : Component => GetComponent<T>() ?? transform.Children().Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(go => go.activeSelf && go.tag == tag);

        // Calls the named method, public or not, on each MonoBehaviour of this object that has it.
        public void SendMessage(string methodName, object value) {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
                MethodInfo method = Engine.Method(behaviour, methodName);
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public AudioSource audio => gameObject.audio;
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    // World position and rotation only: children do not follow their parent.
    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);
        public Transform parent;

        public Transform FindChild(string name) => Children().FirstOrDefault(c => c.gameObject.name == name);

        internal List<Transform> Children() => Engine.scene.Where(go => go.transform.parent == this).Select(go => go.transform).ToList();
    }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
    }

    // Every collider is a circle here.
    public class Collider2D : Behaviour {
        public float radius = 0.5f;
    }

    public class Collision2D {
        public Collider2D collider;
    }

    public class AudioClip : Object {
    }

    // No sound device: Play starts or restarts, Stop stops, and isPlaying tells which was last.
    public class AudioSource : Behaviour {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour {
        Dictionary<string, bool> values = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => values[name] = value;

        public void SetTrigger(string name) => values[name] = true;

        // Reads back a bool or a trigger that was set, for the host.
        public bool GetBool(string name) => values.TryGetValue(name, out bool value) && value;
    }

    public class Light : Behaviour {
    }

    public class SpriteRenderer : Behaviour {
    }

    public class Canvas : Behaviour {
    }

    public class Camera : Behaviour {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        // The stand-in screen is centred on the camera, one pixel to one world unit.
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
    }

    public struct RaycastHit2D {
        public Collider2D collider;
    }

    public static class Physics2D {

        // The nearest collider on an active object whose layer is in the mask and whose circle the
        // ray crosses.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
            RaycastHit2D hit = new RaycastHit2D();
            Vector2 d = direction * (1 / direction.magnitude);
            foreach (Collider2D collider in Engine.scene.Where(go => go.activeSelf && (layerMask & 1 << go.layer) != 0).SelectMany(go => go.components).OfType<Collider2D>()) {
                Vector2 m = origin - (Vector2)collider.transform.position;
                float b = m.x * d.x + m.y * d.y;
                float outside = m.x * m.x + m.y * m.y - collider.radius * collider.radius;
                float disc = b * b - outside;
                if (disc < 0 || (outside > 0 && b > 0)) {
                    continue;
                }
                float t = Math.Max(0, -b - MathF.Sqrt(disc));
                if (t <= distance) {
                    distance = t;
                    hit.collider = collider;
                }
            }
            return hit;
        }
    }

    public static class LayerMask {
        static readonly string[] names = { "Default", "Wall", "Enemy", "CCTV" };

        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);

        public static int GetMask(params string[] layerNames) => layerNames.Sum(n => 1 << NameToLayer(n));
    }

    public record struct Vector2(float x, float y) {
        public static Vector2 zero => new Vector2(0, 0);

        public float magnitude => MathF.Sqrt(x * x + y * y);

        public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) {
            Vector2 delta = target - current;
            float distance = delta.magnitude;
            return distance <= maxDistanceDelta ? target : current + delta * (maxDistanceDelta / distance);
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public record struct Vector3(float x, float y, float z) {
        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    // Right for turns about z, the only ones a top-down 2D game makes: x and y angles are left at 0.
    public struct Quaternion {
        public float x, y, z, w;

        public static Quaternion Euler(float x, float y, float z) {
            float half = z * MathF.PI / 360;
            return new Quaternion { z = MathF.Sin(half), w = MathF.Cos(half) };
        }

        // z in 0..360.
        public Vector3 eulerAngles => new Vector3(0, 0, (MathF.Atan2(z, w) * 360 / MathF.PI % 360 + 360) % 360);

        // For a forward in the xy plane and z up, as EnemyAI asks: the turn about z that Unity's
        // rotation keeps once its x and y are zeroed, the heading of forward plus 90 degrees.
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) => Euler(0, 0, MathF.Atan2(forward.y, forward.x) * 180 / MathF.PI + 90);
    }

    public record struct Color(float r, float g, float b, float a) {
        public static Color grey => new Color(0.5f, 0.5f, 0.5f, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }

    public static class Mathf {
        public const float Infinity = float.PositiveInfinity;
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class HideInInspector : Attribute {
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
        internal static float time;
    }

    public enum KeyCode { E, R, LeftShift, Alpha1, Alpha2, Alpha3 }

    public static class Input {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static bool clicked;
        internal static float horizontal, vertical;
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : vertical;
    }

    // No scenes exist here: LoadLevel records the name.
    public static class Application {
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name) => loadedLevelName = name;
    }

    // The host's part, which Unity itself plays; for the example and the tests only. Contacts are not
    // computed: the host delivers OnTrigger*2D and OnCollisionStay2D with GameObject.SendMessage.
    public static class Engine {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();

        // One frame: Start once before a behaviour's first step, FixedUpdate, rigidbodies move by
        // velocity, Update, then the due Invokes (on inactive objects too); this frame's keys and
        // click are then forgotten.
        public static void Step(float deltaTime) {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Call("Start", true);
            Call("FixedUpdate", false);
            foreach (Rigidbody2D body in scene.Where(go => go.activeSelf).SelectMany(go => go.components).OfType<Rigidbody2D>().ToList()) {
                body.transform.position += (Vector3)(body.velocity * deltaTime);
            }
            Call("Update", false);
            foreach (var invoke in invokes.Where(i => i.due <= Time.time).ToList()) {
                if (invokes.Remove(invoke)) {
                    Method(invoke.target, invoke.method).Invoke(invoke.target, null);
                }
            }
            Input.pressed.Clear();
            Input.clicked = false;
        }

        static void Call(string methodName, bool start) {
            foreach (MonoBehaviour behaviour in scene.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList()) {
                GameObject go = behaviour.gameObject;
                if (behaviour.started == start || !behaviour.enabled || !go.activeSelf || !scene.Contains(go) || !go.components.Contains(behaviour)) {
                    continue;
                }
                behaviour.started = true;
                Method(behaviour, methodName)?.Invoke(behaviour, null);
            }
        }

        internal static MethodInfo Method(MonoBehaviour behaviour, string name) => behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        // Keys held from now on; none, to release them all.
        public static void Hold(params KeyCode[] keys) => Input.held = new HashSet<KeyCode>(keys);

        // A key pressed down this frame.
        public static void Press(KeyCode key) => Input.pressed.Add(key);

        // A left click this frame at a screen point.
        public static void Click(Vector3 screenPoint) {
            Input.mousePosition = screenPoint;
            Input.clicked = true;
        }

        public static void Axes(float horizontal, float vertical) {
            Input.horizontal = horizontal;
            Input.vertical = vertical;
        }

        // Empties the scene, the clock, the pending Invokes, the input and the loaded level.
        public static void Reset() {
            scene.Clear();
            invokes.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Hold();
            Axes(0, 0);
            Input.pressed.Clear();
            Input.clicked = false;
            Application.loadedLevelName = null;
        }
    }
}

namespace UnityEngine.UI {

    public class Text : Behaviour {
        public string text;
    }

    public class Image : Behaviour {
        public Color color = Color.white;
    }

    public class InputField : Behaviour {
    }
}
