// Stand-in for the Unity engine, not Unity itself: the math, time, input and the components that the scripts call.
// Input's fields and Collider2D.radius are the host's, set by the example and the tests.
using System;
using System.Collections.Generic;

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

        public static Vector2 right => new Vector2(1, 0);
        internal float magnitude => (float)Math.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector2(0, 0);

        public static float Distance(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y).magnitude;
        }

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance == 0 || (maxDistanceDelta >= 0 && distance <= maxDistanceDelta)) return target;
            return current + new Vector2(target.x - current.x, target.y - current.y) * (maxDistanceDelta / distance);
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // About Z, then X, then Y, as Unity turns.
        public static Quaternion Euler(float x, float y, float z)
        {
            return Turn(0, 1, 0, y) * Turn(1, 0, 0, x) * Turn(0, 0, 1, z);
        }

        static Quaternion Turn(float ax, float ay, float az, float degrees)
        {
            double half = degrees * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);

        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        /// <summary>
        /// The step is always 0.02 scaled by timeScale, whereas in Unity deltaTime is the measured
        /// time of the last frame.
        /// </summary>
        public static float deltaTime => fixedDeltaTime * timeScale;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// Only sets the engine's quit flag, whereas Unity closes the player.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    // Set by the host for each frame; click and key clear after the frame.
    public static class Input
    {
        public static float horizontal, vertical;
        public static bool click, hold;
        public static string key;
        public static Vector3 mousePosition;

        /// <summary>
        /// Any name other than "Horizontal" returns the vertical value, whereas Unity throws for an
        /// axis that is not set up.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? horizontal : vertical;
        public static bool GetKeyDown(string name) => key == name;
        /// <summary>
        /// The button argument is ignored here, so every button reads the same click, unlike Unity,
        /// which tracks each button separately.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => click;
        public static bool GetMouseButton(int button) => click || hold;
    }

    // Orthographic, half-height 5 units, on an 800x600 screen.
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(transform.position.x + (position.x - 400) / 60, transform.position.y + (position.y - 300) / 60, 0);
        }
    }

    public class Rigidbody2D : Component
    {
        internal Vector2? target;
        public Vector2 position => transform.position;

        public void MovePosition(Vector2 position) => target = position;
    }

    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> parameters;

        public void SetBool(string name, bool value) => (parameters ??= new Dictionary<string, bool>())[name] = value;
        /// <summary>
        /// The trigger is stored as a bool that stays true, whereas Unity resets a trigger once a
        /// transition consumes it.
        /// </summary>
        public void SetTrigger(string name) => SetBool(name, true);
        public bool GetBool(string name) => parameters != null && parameters.TryGetValue(name, out var value) && value;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip) => isPlaying = true;
    }

    public class AudioClip : Object
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
