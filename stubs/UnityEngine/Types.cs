// A plain stand-in for the Unity engine: its values, physics, input and clock, only as far as the
// game's scripts and the example's host part use them. Not Unity's code.
using System;

namespace UnityEngine
{
    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static float Distance(Vector3 a, Vector3 b) =>
            (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public record struct Color(float r, float g, float b, float a);

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>From min up to max, max left out, also when max is below min.</summary>
        public static int Range(int minInclusive, int maxExclusive) =>
            minInclusive + Math.Sign(maxExclusive - minInclusive) * source.Next(Math.Abs(maxExclusive - minInclusive));
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public class WaitForSecondsRealtime
    {
        public WaitForSecondsRealtime(float time) => waitTime = time;

        public float waitTime { get; }
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.HeldKeys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum ForceMode2D { Force, Impulse }

    /// <summary>Mass 1 and no gravity; Engine.Frame moves its transform by the velocity.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            float seconds = mode == ForceMode2D.Force ? Time.deltaTime : 1;
            velocity = new Vector2(velocity.x + force.x * seconds, velocity.y + force.y * seconds);
        }
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other) => gameObject = other;

        /// <summary>The other object of the touch.</summary>
        public GameObject gameObject { get; }
    }

    public class Renderer : Component { }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    public class Sprite : Object { }
}
