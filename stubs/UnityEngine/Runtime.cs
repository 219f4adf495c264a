// Stand-in for the Unity engine: time, input (fed by the host), cursor, log, application and the
// inspector attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        private static float scale = 1;

        /// <summary>Scaled frame time; the fixed step inside FixedUpdate; 0 while timeScale is 0.</summary>
        public static float deltaTime
        {
            get { return World.inFixedStep ? fixedDeltaTime : World.frameTime * scale; }
        }

        /// <summary>
        /// Always 0.02 seconds and has no setter. Unity's default is also 0.02, but there it can be
        /// changed.
        /// </summary>
        public static float fixedDeltaTime
        {
            get { return 0.02f; }
        }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value; }
        }
    }

    public enum KeyCode
    {
        Escape,
        Alpha1,
        A,
        D
    }

    /// <summary>Keys are held by name ("escape", "1", "a"...); a Down holds only in the frame it was pressed.</summary>
    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>();
        internal static readonly HashSet<string> down = new HashSet<string>();
        internal static readonly HashSet<string> releaseAtEndOfFrame = new HashSet<string>();
        internal static readonly bool[] mouseDown = new bool[3];

        public static Vector3 mousePosition { get; internal set; }

        internal static string Name(KeyCode key)
        {
            return key == KeyCode.Alpha1 ? "1" : key.ToString().ToLowerInvariant();
        }

        public static bool GetMouseButtonDown(int button)
        {
            return mouseDown[button];
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(Name(key));
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(Name(key));
        }

        public static bool GetKeyDown(string name)
        {
            // An unknown key name gives false here, where Unity throws an ArgumentException.
            return down.Contains(name.ToLowerInvariant());
        }

        /// <summary>As Unity's default input settings map the keys: d/right less a/left, w/up less s/down.</summary>
        public static float GetAxis(string axisName)
        {
            // The value jumps straight to -1, 0 or 1, as GetAxisRaw does, where Unity's GetAxis
            // eases toward it. Any other axis name gives 0 here, where Unity throws.
            return axisName == "Horizontal" ? Held("d", "right") - Held("a", "left")
                : axisName == "Vertical" ? Held("w", "up") - Held("s", "down") : 0;
        }

        private static float Held(string key, string arrow)
        {
            return held.Contains(key) || held.Contains(arrow) ? 1 : 0;
        }

        internal static void EndFrame()
        {
            down.Clear();
            Array.Clear(mouseDown);
            held.ExceptWith(releaseAtEndOfFrame);
            releaseAtEndOfFrame.Clear();
        }
    }

    public enum CursorMode
    {
        Auto
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;

        /// <summary>The texture last given to SetCursor.</summary>
        public static Texture2D texture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            Cursor.texture = texture;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; } = ".";

        internal static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    public class RangeAttribute : PropertyAttribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
