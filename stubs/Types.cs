// Stand-in for the Unity engine's value types, components and services (UnityEngine and its UI,
// SceneManagement, Audio and SocialPlatforms namespaces): only the members the scripts call. Rotations
// keep their Euler angles; PlayerPrefs is a real store saved to Host.PrefsFile.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    /// <summary>
    /// Holds only Euler angles wrapped into 0 to 360, so -90 is kept as 270. Unity stores a
    /// four-part quaternion instead. Two rotations here are equal only when their wrapped angles
    /// match exactly.
    /// </summary>
    public struct Quaternion
    {
        Vector3 euler;

        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }

        public Vector3 eulerAngles
        {
            get { return euler; }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { euler = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        static float Wrap(float angle)
        {
            return (angle % 360f + 360f) % 360f;
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)Math.PI / 180f;

        public static float Abs(float f) { return Math.Abs(f); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Clamp01(float value) { return Math.Clamp(value, 0f, 1f); }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message ?? "Null");
        }
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static RuntimePlatform platform;
        public static NetworkReachability internetReachability;
        public static int targetFrameRate = -1;
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static Resolution currentResolution;
    }

    /// <summary>
    /// The player's pointer as the host sets it: held down or not, and where.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        internal static bool lastHeld;

        /// <summary>
        /// Both checks ignore the button number, unlike Unity, where 0, 1 and 2 name different
        /// mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return mouseHeld && !lastHeld; }
        public static bool GetMouseButtonUp(int button) { return !mouseHeld && lastHeld; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }

        /// <summary>
        /// Writes the whole store as JSON to Host.PrefsFile, where Unity uses the platform's own
        /// storage. Load reads numbers back as int and everything else as string.
        /// </summary>
        public static void Save()
        {
            File.WriteAllText(Host.PrefsFile, JsonSerializer.Serialize(values));
        }

        internal static void Load()
        {
            values = new Dictionary<string, object>();
            if (File.Exists(Host.PrefsFile))
            {
                foreach (var p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Host.PrefsFile)))
                {
                    values[p.Key] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : (object)p.Value.GetString();
                }
            }
        }
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class RangeAttribute : PropertyAttribute
    {
        public readonly float min, max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collider collider;

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop, mute;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Play only raises isPlaying until Stop, unlike Unity, where a clip that does not loop
        /// stops playing when it ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Scrollbar : Component
    {
        float position;

        public float value
        {
            get { return position; }
            set { position = Mathf.Clamp01(value); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Host.LoadScene(sceneBuildIndex); }
        public static Scene GetActiveScene() { return Host.active; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
    }
}
