// Stand-in for the Unity engine: only the members the game's scripts call, and Player, a frame
// loop that plays the Unity player (Update and OnGUI on every component, 0.02 s a frame).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public enum RuntimePlatform { Android, IPhonePlayer }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public string name { get { return gameObject.name; } }
    }

    public class Transform : Component { }

    public class RectTransform : Transform { }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class GameObject
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        readonly List<Component> m_components = new List<Component>();
        public string name;

        public GameObject(string name)
        {
            this.name = name;
            s_objects.Add(this);
            AddComponent<Transform>();
        }

        public static GameObject Find(string name)
        {
            return s_objects.Find(o => o.name == name);
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            m_components.Add(component);
            Call(component, "Awake", null);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>() where T : Component
        {
            return m_components.Find(c => c is T) as T;
        }

        /// <summary>
        /// When no component has the method, this stub does nothing; Unity's SendMessage, with its
        /// default options, logs an error that the message has no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in m_components.ToArray())
            {
                Call(component, methodName, new object[] { value });
            }
        }

        internal static void CallAll(string methodName)
        {
            foreach (GameObject o in s_objects.ToArray())
            {
                foreach (Component component in o.m_components.ToArray())
                {
                    Call(component, methodName, null);
                }
            }
        }

        // Calls the method when the component has it; an exception it throws is logged, as Unity does.
        static void Call(Component component, string methodName, object[] args)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(component, args);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                Application.Log(inner.GetType().Name + ": " + inner.Message, inner.StackTrace, LogType.Exception);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Log("" + message, Environment.StackTrace, LogType.Log);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        /// <summary>
        /// This is a settable field so the example and tests can choose the platform; in Unity,
        /// Application.platform is a read-only property.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        // Set by Quit; Player stops its frames once it is set.
        public static bool quitCalled;

        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "PersistentData")).FullName; }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        public static void Quit()
        {
            quitCalled = true;
        }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            Console.WriteLine("[" + type + "] " + condition);
            if (logMessageReceived != null) logMessageReceived(condition, stackTrace, type);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color red { get { return new Color { r = 1, a = 1 }; } }

        public override string ToString()
        {
            return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class GUI
    {
        public static Color color = new Color { r = 1, g = 1, b = 1, a = 1 };
    }

    public static class GUILayout
    {
        public static void Label(string text)
        {
            // Adds the colour and text to Player.screen instead of drawing them, as Unity's
            // GUILayout.Label would.
            Player.screen.Add(GUI.color + ": " + text);
        }
    }

    public static class Player
    {
        // The labels of the last frame, in draw order.
        public static readonly List<string> screen = new List<string>();

        public static void Run(float seconds)
        {
            for (float end = Time.time + seconds; Time.time < end && !Application.quitCalled; )
            {
                Time.time += 0.02f;
                GameObject.CallAll("Update");
                screen.Clear();
                // OnGUI runs once per frame here, after screen is cleared; Unity calls it several
                // times a frame, once per GUI event such as layout and repaint.
                GameObject.CallAll("OnGUI");
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }
}
