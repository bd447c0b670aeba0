// Stand-in for the Unity engine, with only what the scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }
public enum KeyCode { Space }
public enum ForceMode2D { Impulse }
public enum RigidbodyType2D { Dynamic, Static }
public struct LayerMask { public int value; }

public record struct Vector2(float x, float y)
{
    public static Vector2 operator *(float f, Vector2 v) => new(f * v.x, f * v.y);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public record struct Vector3(float x, float y, float z)
{
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    /// <summary>
    /// A zero vector gives NaN components in this stub, while Unity's normalized returns a zero
    /// vector for very small lengths.
    /// </summary>
    public Vector3 normalized => this * (1 / magnitude);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
}

public record struct Quaternion(Vector3 eulerAngles)
{
    public static Quaternion Euler(Vector3 euler) => new(euler);
}

public class GameObject
{
    readonly List<Component> components = new();
    public int layer;
    public string tag;
    public bool activeSelf { get; private set; } = true;
    public Transform transform;
    public GameObject() => transform = AddComponent<Transform>();
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var c in components)
            if (activeSelf) c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, value == null ? null : new[] { value });
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
    /// <summary>
    /// Only deactivates the object in this stub; Unity destroys it after the current frame.
    /// </summary>
    public static void Destroy(GameObject obj) => obj.SetActive(false);
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    Vector3 u = new(0, 1, 0);
    public Vector3 position, localScale = new(1, 1, 1);
    public Quaternion rotation;
    public Vector3 up { get => u; set => u = value.normalized; }
    public Vector3 right => new(u.y, -u.x, 0);
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public RigidbodyType2D bodyType;
    /// <summary>
    /// Adds the force to velocity unchanged, ignoring mass and mode; in Unity an impulse changes
    /// velocity by force divided by mass.
    /// </summary>
    public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new(velocity.x + force.x, velocity.y + force.y);
}

public class Animator : Component
{
    public Dictionary<string, bool> parameters = new();
    public void SetBool(string name, bool value) => parameters[name] = value;
    public void SetTrigger(string name) => parameters[name] = true;
}

public class Collider2D : Component
{
    public bool isTrigger;
    public float radius;
    public Collider2D() => Physics2D.colliders.Add(this);
}

public static class Physics2D
{
    internal static List<Collider2D> colliders = new();
    public static Collider2D[] OverlapCircleAll(Vector3 point, float radius, LayerMask layerMask) =>
        colliders.FindAll(c => (layerMask.value >> c.gameObject.layer & 1) == 1 && (c.transform.position - point).magnitude <= c.radius + radius).ToArray();
}

public static class Input
{
    public static float horizontal;
    public static bool space;
    /// <summary>
    /// Ignores the axis name and returns one shared value for every axis.
    /// </summary>
    public static float GetAxis(string axisName) => horizontal;
    public static bool GetKeyDown(KeyCode key) => space;
}

public class Mesh { public Vector3[] vertices, normals; public int[] triangles; public Vector2[] uv; }

public class MeshFilter : Component { public Mesh mesh = new(); }
