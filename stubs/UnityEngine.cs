// Plain stand-in for the Unity engine, not a rebuild of it: only what the game's scripts call,
// plus the host's side (Engine) that loads a level and steps a frame. GUI calls draw nothing:
// each adds one readable line to the current frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {
        public string name;

        /// <summary>
        /// Only a null check here; Unity's Object also converts to false once the object has been
        /// destroyed.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;

        public static Object FindObjectOfType(Type type) => Engine.Live.FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name) { this.name = name; }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        private Component AddComponent(Type type) {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true)) {
                if (GetComponent(need.type) == null) {
                    AddComponent(need.type);
                }
            }
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            Engine.Live.Add(c);
            Engine.Call(c, "Awake");
            return c;
        }

        private Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
    }

    public class Component : Object {
        public GameObject gameObject;
        internal bool started;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Camera : Component { }

    public class Texture : Object {
        public int width, height;
    }

    public class Texture2D : Texture {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public struct Rect {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public override string ToString() => FormattableString.Invariant($"{x:0.##}, {y:0.##}, {width:0.##}, {height:0.##}");
    }

    public enum TextAnchor { UpperRight, MiddleCenter, LowerLeft }

    public enum KeyCode { None, Escape }

    public class GUIStyle {
        public TextAnchor alignment;
        public int fontSize;
    }

    public class GUISkin : Object {
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI {
        public static GUISkin skin = new GUISkin();

        public static void DrawTexture(Rect position, Texture image) => Debug.Log($"DrawTexture {image.name}: {position}");

        public static void Label(Rect position, string text) => Debug.Log($"Label {text}: {position}");

        public static bool Button(Rect position, string text) {
            Debug.Log($"Button {text}: {position}");
            // Unity reports a click on mouse release over the button; here, the single click point
            // given to Frame counts if it lies inside the rectangle.
            return Engine.ClickX >= position.x && Engine.ClickX < position.x + position.width
                && Engine.ClickY >= position.y && Engine.ClickY < position.y + position.height;
        }

        public static void BeginGroup(Rect position) => Debug.Log($"BeginGroup: {position}");

        public static void EndGroup() => Debug.Log("EndGroup");
    }

    public static class Debug {
        /// <summary>
        /// Adds the message to the current frame's lines, which Frame returns, where Unity's
        /// Debug.Log writes to its console.
        /// </summary>
        public static void Log(object message) => Engine.Lines.Add(message.ToString());
    }

    public static class Screen {
        /// <summary>
        /// These are writable fields here, so a host or test can set the screen size; in Unity,
        /// Screen.width and Screen.height are read-only.
        /// </summary>
        public static int width = 800, height = 600;
        public static bool lockCursor;
    }

    public static class Time {
        public static float timeScale = 1;
    }

    public static class AudioListener {
        public static bool pause;
    }

    public static class Mathf {
        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public static class Input {
        /// <summary>
        /// Both key checks are true for the same key in the same frame, while in Unity a press and
        /// its release come on separate frames.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => key == Engine.Key;

        public static bool GetKeyUp(KeyCode key) => key == Engine.Key;
    }

    public static class Application {
        public static void LoadLevel(string name) { Engine.Pending = name; }

        public static void Quit() { Engine.QuitAsked = true; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        public Type type;

        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    /// <summary>
    /// The host's side: Builder makes the named level's objects; Frame runs one frame with that
    /// key and click and returns its lines.
    /// </summary>
    public static class Engine {
        public static Action<string> Builder;
        public static string Level;
        public static bool QuitAsked;
        internal static readonly List<Component> Live = new List<Component>();
        internal static List<string> Lines = new List<string>();
        internal static string Pending;
        internal static KeyCode Key;
        internal static float ClickX = float.NaN, ClickY = float.NaN;

        /// <summary>
        /// Drops every live object and has the host build the level.
        /// </summary>
        public static void Load(string level) {
            Live.Clear();
            Pending = null;
            Level = level;
            Builder(level);
        }

        /// <summary>
        /// As Unity: Start once on a component's first frame, then Update, then OnGUI, each pass in
        /// creation order; a level asked for loads after the frame.
        /// </summary>
        public static List<string> Frame(KeyCode key = KeyCode.None, float clickX = float.NaN, float clickY = float.NaN) {
            Lines = new List<string>();
            (Key, ClickX, ClickY) = (key, clickX, clickY);
            foreach (Component c in Live.Where(c => !c.started).ToList()) {
                c.started = true;
                Call(c, "Start");
            }
            foreach (string method in new[] { "Update", "OnGUI" }) {
                foreach (Component c in Live.ToList()) {
                    Call(c, method);
                }
            }
            (Key, ClickX, ClickY) = (KeyCode.None, float.NaN, float.NaN);
            if (Pending != null) {
                Load(Pending);
            }
            return Lines;
        }

        internal static void Call(Component c, string method) {
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(c, null);
        }
    }
}
