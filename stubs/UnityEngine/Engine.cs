// Stand-in for the Unity engine's runtime services (Time, Input, Screen, Application, Debug) and,
// in EngineHost, the host's part that the engine does and no API shows: running frames, pressing
// the mouse and placing UI under the pointer. Not Unity itself.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Seconds the current frame covers.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static bool mouseDown;

        /// <summary>
        /// Pointer position in screen pixels.
        /// </summary>
        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// True during the one frame in which the button went down.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 720;
        public static int height { get; internal set; } = 1280;
    }

    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        LinuxPlayer = 13
    }

    public static class Application
    {
        /// <summary>
        /// There is no player to close here: the request is logged.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
        }

        /// <summary>
        /// There is no browser here: the address is logged.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }

        /// <summary>
        /// The platform this process runs on.
        /// </summary>
        public static RuntimePlatform platform
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    return RuntimePlatform.WindowsPlayer;
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                    return RuntimePlatform.OSXPlayer;
                return RuntimePlatform.LinuxPlayer;
            }
        }
    }

    /// <summary>
    /// Writes to the console.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// The stand-in's own host controls, doing what the engine's player loop and input do.
    /// </summary>
    public static class EngineHost
    {
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<KeyValuePair<Object, float>> delayedDestroys = new List<KeyValuePair<Object, float>>();
        static bool pressPending;

        /// <summary>
        /// Runs one frame: sets Time.deltaTime, counts down delayed destroys, then calls Update on
        /// every live, active MonoBehaviour.
        /// </summary>
        public static void RunFrame(float dt)
        {
            Time.deltaTime = dt;
            Input.mouseDown = pressPending;
            pressPending = false;
            for (int i = delayedDestroys.Count - 1; i >= 0; i--)
            {
                KeyValuePair<Object, float> d = delayedDestroys[i];
                if (d.Value - dt > 0f)
                {
                    delayedDestroys[i] = new KeyValuePair<Object, float>(d.Key, d.Value - dt);
                    continue;
                }
                delayedDestroys.RemoveAt(i);
                Object.Destroy(d.Key);
            }
            behaviours.RemoveAll(b => b == null);
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b != null && b.gameObject.ActiveInHierarchy())
                    SendMessage(b, "Update");
            }
            Input.mouseDown = false;
        }

        /// <summary>
        /// Presses the left mouse button at a screen position; the next frame sees it go down.
        /// </summary>
        public static void PressMouse(Vector2 screenPosition)
        {
            Input.mousePosition = screenPosition;
            pressPending = true;
        }

        /// <summary>
        /// Puts a UI object over a screen rectangle, so that a raycast there finds it.
        /// </summary>
        public static void PlaceUI(GameObject ui, Rect screenRect)
        {
            EventSystems.EventSystem.current.targets.Add(new KeyValuePair<GameObject, Rect>(ui, screenRect));
        }

        public static void SetScreenSize(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        internal static void SendMessage(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(b, null);
        }
    }
}
