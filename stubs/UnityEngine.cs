// Stand-in for the Unity engine, which can't be had here: the members the mod calls, and a few
// for the host (example/, tests/) to drive it. It draws nothing.
// - A GUI frame is gameObject.SendMessage("OnGUI"), as the engine calls a component's message by
//   name. GUI.Drawn then holds, in order, the text of each label and text field and the caption of
//   each button, as "[caption]", that the frame drew.
// - GUI.Click(caption, n) makes the n-th button of that caption in the next frame return true;
//   GUI.Type(n, text) makes the n-th text field of the next frame return that text.
// - StartCoroutine runs the routine to its end at once.
// - A frame is drawn in one pass, the repaint, which is Event.current.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // The components of the active objects in the scene.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.Scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            // Values the routine yields are ignored here, so a yielded wait delays nothing, unlike
            // Unity, which resumes a coroutine on later frames.
            while (routine.MoveNext())
            {
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> Scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Scene.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeInHierarchy => active;

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName)
        {
            bool guiFrame = methodName == "OnGUI";
            if (guiFrame)
            {
                GUI.BeginFrame();
            }

            foreach (var component in components.ToArray())
            {
                // A component without the method is skipped silently, unlike Unity's default
                // SendMessage, which logs an error when no receiver is found.
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            }

            if (guiFrame)
            {
                GUI.EndFrame();
            }
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0f, 1f, 0f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public enum EventType
    {
        Repaint
    }

    public class Event
    {
        public static readonly Event current = new Event();
        public EventType type = EventType.Repaint;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed here; in Unity it is the measured time of the last frame.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public enum TextAnchor
    {
        UpperLeft,
        MiddleRight
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            fontSize = other.fontSize;
            alignment = other.alignment;
            // Copies only these three settings, unlike Unity's copy constructor, which copies the
            // whole style.
            normal.textColor = other.normal.textColor;
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
        public GUIStyle button = new GUIStyle();
        public GUIStyle box = new GUIStyle();
    }

    public class GUILayoutOption
    {
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static Color color = new Color(1f, 1f, 1f, 1f);
        public static readonly GUISkin skin = new GUISkin();

        // For the host: what the last frame drew, and what the next one clicks and types.
        public static readonly List<string> Drawn = new List<string>();
        static readonly Dictionary<string, int> buttonsDrawn = new Dictionary<string, int>();
        static readonly Dictionary<int, string> typed = new Dictionary<int, string>();
        static string clickCaption;
        static int clickNumber;
        static int fieldsDrawn;

        public static void Click(string caption, int number = 1)
        {
            clickCaption = caption;
            clickNumber = number;
        }

        public static void Type(int number, string text)
        {
            typed[number] = text;
        }

        /// <summary>
        /// Does nothing here, so a window never moves; in Unity it lets the user drag the window.
        /// </summary>
        public static void DragWindow()
        {
        }

        internal static void BeginFrame()
        {
            Drawn.Clear();
            buttonsDrawn.Clear();
            fieldsDrawn = 0;
        }

        internal static void EndFrame()
        {
            clickCaption = null;
            typed.Clear();
        }

        internal static bool Button(string caption)
        {
            Drawn.Add("[" + caption + "]");
            buttonsDrawn.TryGetValue(caption, out int count);
            buttonsDrawn[caption] = ++count;
            return caption == clickCaption && count == clickNumber;
        }

        internal static string TextField(string text)
        {
            if (typed.TryGetValue(++fieldsDrawn, out string typedText))
            {
                text = typedText;
            }

            Drawn.Add(text);
            return text;
        }
    }

    public static class GUILayout
    {
        // Calls the window's function there and then.
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text)
        {
            func(id);
            // Returned unchanged, unlike Unity, which returns the window's rect after layout and
            // dragging.
            return screenRect;
        }

        public static void BeginVertical()
        {
        }

        public static void EndVertical()
        {
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
        }

        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options)
        {
        }

        public static void EndHorizontal()
        {
        }

        /// <summary>
        /// Returned unchanged; in Unity the user's scrolling changes it.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;

        public static void EndScrollView()
        {
        }

        public static void Space(float pixels)
        {
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            GUI.Drawn.Add(text);
        }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            GUI.Drawn.Add(text);
        }

        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) => GUI.Button(text);

        public static string TextField(string text, params GUILayoutOption[] options) => GUI.TextField(text);

        public static GUILayoutOption Width(float width) => new GUILayoutOption();

        public static GUILayoutOption Height(float height) => new GUILayoutOption();

        public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption();
    }
}
