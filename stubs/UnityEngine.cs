// Stands in for the Unity engine.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Imitates the Unity types the scene uses, built on System.Numerics vectors, reading input from a
/// line of words.
/// </summary>
public static class UnityNames
{
    internal const float degree = MathF.PI / 180f;

    static float Degrees(float radians) => (radians / degree + 360f) % 360f;

    extension(Vector3 v)
    {
        public float x => v.X;
        public float y => v.Y;
        public float z => v.Z;
        public Vector3 normalized => v == Vector3.Zero ? v : Vector3.Normalize(v);
        public static Vector3 zero => Vector3.Zero;
    }

    extension(Quaternion q)
    {
        public static Quaternion Euler(Vector3 degrees) => Quaternion.CreateFromYawPitchRoll(degrees.Y * degree, degrees.X * degree, degrees.Z * degree);

        public Vector3 eulerAngles => new(Degrees(MathF.Asin(2f * (q.W * q.X - q.Y * q.Z))), Degrees(MathF.Atan2(2f * (q.W * q.Y + q.X * q.Z), 1f - 2f * (q.X * q.X + q.Y * q.Y))), Degrees(MathF.Atan2(2f * (q.W * q.Z + q.X * q.Y), 1f - 2f * (q.X * q.X + q.Z * q.Z))));
    }
}

public class Transform
{
    public Vector3 position;
    // Lerp of two all-zero quaternions gives NaN: no rotation.
    public Quaternion rotation { get; set => field = float.IsNaN(value.W) ? Quaternion.Identity : value; } = Quaternion.Identity;
    public Vector3 eulerAngles => rotation.eulerAngles;
    public Vector3 forward => Vector3.Transform(Vector3.UnitZ, rotation);
    public Vector3 up => Vector3.Transform(Vector3.UnitY, rotation);

    public void RotateAround(Vector3 point, Vector3 axis, float degrees)
    {
        var turn = Quaternion.CreateFromAxisAngle(Vector3.Normalize(axis), degrees * UnityNames.degree);
        position = point + Vector3.Transform(position - point, turn);
        rotation = turn * rotation;
    }
}

public class GameObject
{
    public int layer;
    public Transform transform = new();
    internal List<Component> components = [];

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName, params object[] args)
    {
        components.ForEach(component => component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args));
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component { }

public class Collider : Component { }

public enum ForceMode { Force, Impulse }

public class Rigidbody : Component
{
    public float mass = 1f;
    public Vector3 velocity;
    /// <summary>
    /// Velocity changes at once, unlike Unity, which applies forces in its next physics step and
    /// also adds gravity.
    /// </summary>
    public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += force * (mode == ForceMode.Force ? Time.deltaTime : 1f) / mass;
}

public class Collision
{
    public Collider collider;
    public ContactPoint[] contacts;
    public GameObject gameObject => collider.gameObject;
}

public struct ContactPoint
{
    public Vector3 point, normal;
}

public class SerializeField : Attribute { }

public static class Time
{
    /// <summary>
    /// deltaTime stays fixed, unlike Unity, where it is each frame's measured length.
    /// </summary>
    public static float deltaTime = 0.02f, time;
}

public static class Input
{
    public static string[] words = [];
    public static float GetAxis(string name) => float.Parse(words.FirstOrDefault(word => word.StartsWith(name + "="))?[(name.Length + 1)..] ?? "0", System.Globalization.CultureInfo.InvariantCulture);
    public static bool GetButtonDown(string name) => words.Contains(name);
}

public static class LayerMask
{
    public static int NameToLayer(string name) => Array.IndexOf(System.IO.File.ReadAllLines(AppContext.BaseDirectory + "ProjectSettings/layers.txt"), name);
}

public static class Random
{
    /// <summary>
    /// max can never be returned, unlike Unity's float Range, which includes it.
    /// </summary>
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Mathf
{
    public static float Floor(float f) => MathF.Floor(f);
    public static float Abs(float f) => MathF.Abs(f);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
