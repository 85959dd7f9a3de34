// Stand-in for the Unity engine's value types and static services (vectors, colours, Mathf,
// Time on the stand-in's fixed step, Random seeded from GAME_SEED, Debug, Application, Screen,
// SystemInfo, attributes and yield instructions): called members only.
using System;
using System.IO;
using StandIn;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            Vector2 d = target - current;
            float dist = d.magnitude;
            return dist <= maxDistanceDelta || dist == 0 ? target : current + d / dist * maxDistanceDelta;
        }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        /// <summary>
        /// Compares exactly, unlike Unity, whose == also counts vectors only a tiny distance apart
        /// as equal.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override bool Equals(object o) => o is Vector2 v && v == this;
        public override int GetHashCode() => HashCode.Combine(x, y);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float dist = d.magnitude;
            return dist <= maxDistanceDelta || dist == 0 ? target : current + d / dist * maxDistanceDelta;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color blue => new Color(0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color cyan => new Color(0, 1, 1);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
    }

    public static class Time
    {
        public static float deltaTime => Engine.FrameTime * timeScale;
        public static float timeScale = 1;
    }

    public static class Random
    {
        static System.Random random;
        static System.Random Source => random ??= Create();
        static System.Random Create()
        {
            string seed = Environment.GetEnvironmentVariable("GAME_SEED");
            return int.TryParse(seed, out int s) ? new System.Random(s) : new System.Random();
        }
        internal static void Reseed() => random = null;
        /// <summary>An int from min (inclusive) to max (exclusive), as Unity's.</summary>
        public static int Range(int min, int max) => max <= min ? min : Source.Next(min, max);
        /// <summary>A float from min to max, both inclusive.</summary>
        public static float Range(float min, float max) => min + (float)Source.NextDouble() * (max - min);
        public static float value => (float)Source.NextDouble();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message);
        /// <summary>
        /// Goes to standard output like Log, where Unity records it as an error.
        /// </summary>
        public static void LogError(object message) => Console.Out.WriteLine(message);
    }

    public static class Application
    {
        static string dataPath;
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    string path = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                    if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "data");
                    Directory.CreateDirectory(path);
                    dataPath = path;
                }
                return dataPath;
            }
        }
        internal static void ResetDataPath() => dataPath = null;
        /// <summary>
        /// Fixed here; Unity reports the version set for the built game.
        /// </summary>
        public static string version => "1.0";
        public static int targetFrameRate = 60;
        public static void OpenURL(string url) => Console.Out.WriteLine("OpenURL " + url);
        public static void Quit() => Engine.Quit = true;
        public static void LoadLevel(string name) => Engine.LoadScene(name);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values that nothing updates, unlike Unity, which reports the current screen or
        /// window size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class SystemInfo
    {
        /// <summary>The machine's name stands for the device's id.</summary>
        public static string deviceUniqueIdentifier => Environment.MachineName;
    }

    public static class GUI
    {
        /// <summary>A button drawn by OnGUI: true in the frame the player taps the button of that text.</summary>
        public static bool Button(Rect position, string text) => Engine.TapFrame == Engine.FrameCount && Engine.TapLabel == text;
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly System.Collections.Generic.Stack<System.Collections.IEnumerator> stack = new System.Collections.Generic.Stack<System.Collections.IEnumerator>();
        internal bool done, endOfFrame;
        internal int resumeFrame = -1;
        internal float resumeAt = -1;
        internal Coroutine waitingFor;
        internal AsyncOperation waitOp;
    }
    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; internal set; }
        public float progress => isDone ? 1 : 0;
        public bool allowSceneActivation = true;
    }
}
