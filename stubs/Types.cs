// Stand-in for the UnityEngine API (Unity can't run here): math, time, input, saved settings, physics,
// camera, GUI, media. Only what the scripts call and what the host (example/) needs to drive them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    // Kept as its Euler angles: the scripts only read and write those.
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; set; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        public static SortedDictionary<string, int> values = new SortedDictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform;
        public static void LoadLevel(int index) => Engine.pendingLevel = index;
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
        /// <summary>
        /// Returns nothing in this stub, where Unity returns an AsyncOperation.
        /// </summary>
        public static void LoadLevelAsync(string name) => Engine.pendingLevel = name;
        /// <summary>
        /// Prints the address instead of opening it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);

        /// <summary>
        /// Prints "quit" and sets Engine.quit, which ends Program's read loop, instead of closing a
        /// player.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed 800 x 480 and writable here; in Unity they report the real window size.
        /// </summary>
        public static int width = 800, height = 480;
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // Set by the host for one frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool fire1Down, fire1Up;
        public static KeyCode? keyUp;
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        /// <summary>
        /// Only "Fire1" is known here; any other button name reads as false.
        /// </summary>
        public static bool GetButtonDown(string button) => button == "Fire1" && fire1Down;
        public static bool GetButtonUp(string button) => button == "Fire1" && fire1Up;
        public static bool GetKeyUp(KeyCode key) => keyUp == key;

        internal static void Clear()
        {
            fire1Down = fire1Up = false;
            keyUp = null;
            touches = new Touch[0];
        }
    }

    // Looks straight down (-y) with an orthographic view: higher on the screen is further along +z.
    public class Camera : Behaviour
    {
        public float orthographicSize = 30;

        public static Camera main => Engine.Active<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        public Ray ScreenPointToRay(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            var offset = new Vector3((p.x - Screen.width / 2f) * unit, 0, (p.y - Screen.height / 2f) * unit);
            return new Ray { origin = transform.position + offset, direction = new Vector3(0, -1, 0) };
        }
    }

    // A box of the given size around its object's position.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal bool Contains(Vector3 p)
        {
            var c = transform.position;
            return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2 && Math.Abs(p.z - c.z) <= size.z / 2;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = default;
            float nearest = float.MaxValue;
            foreach (var c in Engine.Active<Collider>())
            {
                float enter = 0, exit = float.MaxValue;
                float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
                float[] center = { c.transform.position.x, c.transform.position.y, c.transform.position.z };
                float[] half = { c.size.x / 2, c.size.y / 2, c.size.z / 2 };
                for (int i = 0; i < 3 && enter <= exit; i++)
                {
                    float lo = center[i] - half[i], hi = center[i] + half[i];
                    if (d[i] == 0)
                    {
                        if (o[i] < lo || o[i] > hi) exit = -1;
                        continue;
                    }
                    float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hit = new RaycastHit { point = origin + direction * enter, collider = c };
                }
            }
            return hit.collider != null;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        internal Vector3 force;
        public void AddForce(Vector3 f) => force = force + f;
        public void Sleep() => velocity = force = new Vector3();
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object { }

    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    // Its screen rectangle: pixelInset around its position, which is a fraction of the screen.
    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset = new Rect(-32, -16, 64, 32);

        public bool HitTest(Vector3 p)
        {
            float left = transform.position.x * Screen.width + pixelInset.x, bottom = transform.position.y * Screen.height + pixelInset.y;
            return p.x >= left && p.x < left + pixelInset.width && p.y >= bottom && p.y < bottom + pixelInset.height;
        }
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public AudioClip lastOneShot;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
    }

    // Every clip lasts `length` seconds of game time; `clip` plays on start.
    public class Animation : Behaviour
    {
        public string clip, playing;
        public float length = 0.5f;
        float end;

        void Start()
        {
            if (clip != null) Play(clip);
        }

        /// <summary>
        /// Any name plays here, for length seconds, and nothing is returned; Unity's Play returns
        /// whether the named clip exists.
        /// </summary>
        public void Play(string name)
        {
            playing = name;
            end = Time.time + length;
        }

        public bool IsPlaying(string name) => playing == name && Time.time < end;
    }
}
