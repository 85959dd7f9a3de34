// Stand-in for the Unity engine's services: PlayerPrefs (a JSON file in persistentDataPath),
// Resources (files beside the built game), assets (TextAsset, Sprite, AudioClip), sound, the
// player's input and the 2D raycast of a tap, cameras and renderers: called members only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using StandIn;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");
        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var p in JsonDocument.Parse(File.ReadAllText(FilePath)).RootElement.EnumerateObject())
                        values[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetDouble() : (object)p.Value.ToString();
                return values;
            }
        }
        internal static void Reload() => values = null;
        static void Set(string key, object value)
        {
            Values[key] = value;
            // Writes the file on every Set, unlike Unity, which keeps changes in memory until Save
            // is called or the game quits.
            Save();
        }
        public static void SetInt(string key, int value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && !(v is string) ? (int)Convert.ToDouble(v) : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Material : Object { }

    public static class Resources
    {
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            string dir = Path.Combine(Folder, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault();
            if (file == null) return null;
            string ext = Path.GetExtension(file).ToLowerInvariant();
            Object asset;
            if (type == typeof(Sprite)) asset = new Sprite();
            else if (type == typeof(AudioClip)) asset = new AudioClip();
            else if (ext == ".xml" || ext == ".txt" || ext == ".json") asset = new TextAsset(File.ReadAllText(file));
            else return null;
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute, loop;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        /// <summary>
        /// Plays nothing and leaves isPlaying alone, unlike Unity, which plays the clip once
        /// alongside whatever is playing.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public struct Touch
    {
        public int fingerId;
    }

    public static class Input
    {
        static bool Tapped => Engine.TapFrame == Engine.FrameCount;
        public static bool GetMouseButtonDown(int button) => button == 0 && Tapped;
        public static bool GetMouseButton(int button) => button == 0 && Tapped;
        public static int touchCount => Tapped ? 1 : 0;
        public static Touch GetTouch(int index) => new Touch { fingerId = 0 };
        /// <summary>
        /// Always zero here; Unity gives the pointer's position in screen pixels.
        /// </summary>
        public static Vector3 mousePosition => Vector3.zero;
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        static Collider2D Hit()
        {
            if (Engine.TapFrame != Engine.FrameCount || Engine.TapWorldTarget == null || !Engine.TapWorldTarget.activeInHierarchy) return null;
            Collider2D c = Engine.TapWorldTarget.GetComponent<Collider2D>();
            return c != null && c.enabled ? c : null;
        }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D { collider = Hit() };
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
        {
            Collider2D c = Hit();
            return c == null ? new RaycastHit2D[0] : new[] { new RaycastHit2D { collider = c } };
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
        /// <summary>
        /// Returns the point unchanged, where Unity maps it through the camera into world space.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Renderer : Component
    {
        public Material material;
        public int sortingOrder;
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }
    public class TextMesh : Component { public string text = ""; }
    public class Animator : Behaviour
    {
        public float speed = 1;
        /// <summary>The clip the editor gave it: the pictures it shows in turn on the Image beside it, and how many a second.</summary>
        public Sprite[] clip;
        public float frameRate;
        float played;
        /// <summary>The engine's part: the clip steps with game time while speed is not 0, and loops.</summary>
        internal void Advance(float seconds)
        {
            if (clip == null || clip.Length == 0 || speed == 0) return;
            played += seconds * speed;
            GetComponent<UI.Image>().sprite = clip[(int)(played * frameRate) % clip.Length];
        }
        public void SetBool(string name, bool value) { }
    }
}
