// Stand-in for the Unity engine's runtime services the game calls: Time, Application, Screen,
// PlayerPrefs (kept in a file outside the repo), Resources (blank placeholder sprites, the art is
// missing), Debug, Input touches, Camera, Physics raycast, colliders, and plain state holders for
// audio, particles and 3D text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        internal static void Reset() { time = 0; deltaTime = 0; frameCount = 0; timeScale = 1f; fixedDeltaTime = 0.02f; }
        /// <summary>
        /// Time moves by a fixed step, not by the clock as in Unity: deltaTime is timeScale over
        /// targetFrameRate, or over 60 when unset, so at rate 30 each frame adds about 0.0333
        /// seconds.
        /// </summary>
        internal static void Advance()
        {
            int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
            deltaTime = timeScale / rate;
            time += deltaTime;
            frameCount++;
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int targetFrameRate = -1;
        // From the machine's network state unless a test sets it.
        internal static NetworkReachability? reachabilityOverride;
        public static NetworkReachability internetReachability =>
            reachabilityOverride ?? (NetworkInterface.GetIsNetworkAvailable()
                ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
        public static void Quit() => Engine.Quit();
        internal static void Reset() { targetFrameRate = -1; reachabilityOverride = null; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, settable values, while Unity's come from the display and are read-only.
        /// </summary>
        public static int width = 720;
        public static int height = 1280;
        public static int sleepTimeout;
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }
    public static class QualitySettings { public static int vSyncCount; }
    public static class SystemInfo { public static string deviceUniqueIdentifier => Environment.MachineName; }

    // Typed values: a key read with another type's getter gives the default.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        // Where Save writes and Load reads; set by the host, outside the repo.
        public static string FilePath;

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        internal static void Clear() => values = new Dictionary<string, object>();

        public static void Save()
        {
            if (string.IsNullOrEmpty(FilePath)) return;
            var rows = values.ToDictionary(kv => kv.Key, kv => new[] { kv.Value is int ? "i" : kv.Value is float ? "f" : "s", Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture) });
            File.WriteAllText(FilePath, JsonSerializer.Serialize(rows));
        }

        public static void Load()
        {
            Clear();
            if (string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath)) return;
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)))
                values[kv.Key] = kv.Value[0] == "i" ? int.Parse(kv.Value[1], inv) : kv.Value[0] == "f" ? float.Parse(kv.Value[1], inv) : kv.Value[1];
        }
    }

    public class Sprite : Object { }

    /// <summary>
    /// Load ignores the requested type and never returns null, where Unity gives null for a path
    /// with no asset.
    /// </summary>
    public static class Resources
    {
        // The art is missing: every path gives a blank placeholder sprite named after it.
        public static Object Load(string path, Type systemTypeInstance) => new Sprite { name = path };
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(Convert.ToString(message, System.Globalization.CultureInfo.InvariantCulture), false);
        public static void LogError(object message) => Engine.Log("Error: " + message, true);
        public static void LogException(Exception e) => Engine.Log("Exception: " + e, true);
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        // Tests set the touches of the current frame.
        public static Touch[] touches = Array.Empty<Touch>();
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public class Camera : Behaviour
    {
        const float orthographicSize = 5f;
        /// <summary>
        /// Takes the Camera of the first active MainCamera-tagged object, even a disabled one, and
        /// gives null if that object has none; Unity returns the first enabled Camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
        // Plain orthographic mapping: the screen spans 2 x orthographicSize in height around the
        // camera's position, and the ray looks along the camera's forward axis.
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 v = ScreenToViewportPoint(p);
            float h = orthographicSize * 2f, w = h * Screen.width / Screen.height;
            Vector3 origin = transform.position + transform.right * ((v.x - 0.5f) * w) + transform.up * ((v.y - 0.5f) * h);
            return new Ray(origin, transform.forward);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal (Vector3 min, Vector3 max) Bounds()
        {
            // Axis-aligned box around the object's position: rotation is ignored and there is no
            // centre offset, unlike a Unity BoxCollider.
            Vector3 c = transform.position, s = Vector3.Scale(transform.lossyScale, size) * 0.5f;
            s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
            return (c - s, c + s);
        }

        internal bool Overlaps(BoxCollider o)
        {
            var (a0, a1) = Bounds();
            var (b0, b1) = o.Bounds();
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Empty: no force is applied.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) { }
    }

    public static class Physics
    {
        // The nearest enabled box collider on an active object that the ray meets.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (var box in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled))
            {
                var (min, max) = box.Bounds();
                float t0 = 0f, t1 = maxDistance;
                bool hit = true;
                for (int axis = 0; axis < 3 && hit; axis++)
                {
                    float o = axis == 0 ? ray.origin.x : axis == 1 ? ray.origin.y : ray.origin.z;
                    float d = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
                    float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z, hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
                    if (Math.Abs(d) < 1e-6f) { hit = o >= lo && o <= hi; continue; }
                    float a = (lo - o) / d, b = (hi - o) / d;
                    t0 = Math.Max(t0, Math.Min(a, b)); t1 = Math.Min(t1, Math.Max(a, b));
                    hit = t0 <= t1;
                }
                // A box containing the origin is hit at distance zero, whereas Unity's Raycast
                // ignores colliders the ray starts inside.
                if (hit && t0 < best)
                {
                    best = t0;
                    hitInfo = new RaycastHit { collider = box, point = ray.origin + ray.direction * t0 };
                }
            }
            return best < float.MaxValue;
        }
    }

    public class AudioSource : Behaviour
    {
        internal int playCount;
        /// <summary>
        /// Only counts calls, and no sound is played.
        /// </summary>
        public void Play() => playCount++;
    }

    public class ParticleSystem : Component
    {
        internal bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Clear() { }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public float characterSize = 1f;
    }

    public static class Social
    {
        public static SocialPlatforms.ILocalUser localUser;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { }
}
