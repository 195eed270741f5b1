// Stand-in for the engine's device side: Input (mouse, axes, touches, compass, gyro, location),
// Camera, Screen, Application and GUILayout. Where a device would give a value, the example and
// the tests set it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }

    public struct LocationInfo
    {
        public float latitude, longitude;
    }

    public class LocationService
    {
        public bool isEnabledByUser = true;
        public LocationServiceStatus status;
        public LocationInfo lastData;

        public void Start() { Start(10f, 10f); }

        /// <summary>Running once started while the user allows it.</summary>
        public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters)
        {
            status = isEnabledByUser ? LocationServiceStatus.Running : LocationServiceStatus.Failed;
        }
    }

    public class Compass
    {
        public bool enabled;
    }

    public class Gyroscope
    {
        public bool enabled;
    }

    public static class Input
    {
        static bool mouseHeld;
        static int pressedFrame = -1;
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        public static Compass compass = new Compass();
        public static Gyroscope gyro = new Gyroscope();
        public static LocationService location = new LocationService();

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

        /// <summary>True in the one frame of the press.</summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld && pressedFrame == Time.frameCount; }

        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }

        /// <summary>Stand-in only: the mouse button 0 is pressed (or released) before the next frame.</summary>
        public static void SetMouseButton(bool held)
        {
            if (held && !mouseHeld) pressedFrame = Time.frameCount + 1;
            mouseHeld = held;
        }

        /// <summary>Stand-in only: the value that an axis such as "Mouse X" gives.</summary>
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        internal static void Reset()
        {
            mouseHeld = false;
            pressedFrame = -1;
            axes.Clear();
            mousePosition = Vector3.zero;
            touches = new Touch[0];
            compass = new Compass();
            gyro = new Gyroscope();
            location = new LocationService();
            Screen.sleepTimeout = 0;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
        public static int sleepTimeout;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject o in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (o.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        /// <summary>From the camera through the screen point.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
            var dir = new Vector3((2 * pos.x / Screen.width - 1) * tan * aspect, (2 * pos.y / Screen.height - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * dir);
        }
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        /// <summary>The stand-in runs as a Linux player unless a test says otherwise.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static readonly List<string> openedURLs = new List<string>();

        /// <summary>The device's browser: the address is kept and printed; nothing is fetched.</summary>
        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Console.WriteLine("Open URL: " + url);
        }

        internal static void Reset()
        {
            platform = RuntimePlatform.LinuxPlayer;
            openedURLs.Clear();
        }
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        static readonly List<string> queued = new List<string>();
        static readonly List<string> clicked = new List<string>();

        /// <summary>Stand-in only: a click on the button with this label, seen in the next OnGUI.</summary>
        public static void Click(string label) { queued.Add(label); }

        internal static void BeginFrame()
        {
            clicked.AddRange(queued);
            queued.Clear();
        }

        internal static void EndFrame() { clicked.Clear(); }

        public static void BeginHorizontal(string style, params GUILayoutOption[] options) { }

        public static void EndHorizontal() { }

        public static bool Button(string text, params GUILayoutOption[] options) { return clicked.Contains(text); }
    }
}
