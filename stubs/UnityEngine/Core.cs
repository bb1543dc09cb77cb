// Stand-in for the Unity engine: vectors, objects, components, physics.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;
namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 forward => new(0, 0, 1);
    public float magnitude => ((N.Vector3)this).Length();
    public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : default;

    public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
    public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
    public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
    public static Vector3 operator *(Vector3 a, float f) => (N.Vector3)a * f;

    // Turns a toward b by t of the angle; the length goes from |a| to |b|.
    public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
    {
        N.Vector3 axis = N.Vector3.Cross(a, b);
        if (axis.Length() < 1e-6f) return N.Vector3.Lerp(a, b, t);
        var turn = Quaternion.AngleAxis(t * System.MathF.Atan2(axis.Length(), N.Vector3.Dot(a, b)) / Quaternion.Rad, axis);
        return turn * a.normalized * (a.magnitude + (b.magnitude - a.magnitude) * t);
    }

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public record struct Quaternion(N.Quaternion q)
{
    internal const float Rad = System.MathF.PI / 180;

    public static Quaternion identity => new(N.Quaternion.Identity);
    public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.q * b.q);
    public static Vector3 operator *(Quaternion a, Vector3 v) => N.Vector3.Transform(v, a.q);
    public static Quaternion Inverse(Quaternion a) => new(N.Quaternion.Inverse(a.q));
    public static Quaternion AngleAxis(float angle, Vector3 axis) => new(N.Quaternion.CreateFromAxisAngle(axis.normalized, angle * Rad));
    public static Quaternion Euler(Vector3 e) => new(N.Quaternion.CreateFromYawPitchRoll(e.y * Rad, e.x * Rad, e.z * Rad));
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The clone keeps the original's name and gets none of its children, unlike Unity, which
        // appends "(Clone)" and copies children. Its component fields that point at the original's
        // own components also still point there, where Unity redirects them to the clone's.
        var clone = new GameObject(original.name) { tag = original.tag };
        // Fields are copied as they are, references too.
        original.components.ForEach(c => clone.Attach((Component)c.MemberwiseClone()));
        (clone.transform.position, clone.transform.rotation) = (position, rotation);
        clone.SendMessage("Awake");
        return clone;
    }

    // Takes effect at the end of the frame.
    public static void Destroy(GameObject o) => o.destroyed = true;
    public static void DontDestroyOnLoad(GameObject o) => o.kept = true;
    public static T[] FindObjectsOfType<T>() => Engine.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();
}

public class GameObject : Object
{
    public string name, tag;
    public readonly Transform transform;
    public bool activeSelf { get; private set; } = true;
    internal bool kept, destroyed;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.scene.Add(this);
    }

    public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.activeSelf && g.name == name);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() => Attach(new T());
    internal T Attach<T>(T c) where T : Component
    {
        c.gameObject = this;
        components.Add(c);
        return c;
    }
    public bool CompareTag(string t) => tag == t;
    /// <summary>
    /// Only the flag changes. No OnEnable or OnDisable is sent, and children of a hidden object
    /// keep running, since the engine checks only each object's own flag; in Unity a hidden parent
    /// stops its children.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public void SendMessage(string method, object arg = null) => components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Send(method, arg));
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;
    // Calls the script's own method, private or not, by name.
    internal void Send(string method, object arg = null)
    {
        var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
    }
}

// Only the position is relative to the parent; no scale.
public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion rotation = Quaternion.identity;

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
    }

    public void Rotate(Vector3 axis, float angle) => rotation *= Quaternion.AngleAxis(angle, axis);
    public void Rotate(Vector3 eulers) => rotation *= Quaternion.Euler(eulers);
    public void Translate(Vector3 v) => position += rotation * v;
    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        var turn = Quaternion.AngleAxis(angle, axis);
        (position, rotation) = (point + turn * (position - point), turn * rotation);
    }
    // Faces the target with no roll.
    public void LookAt(Transform target)
    {
        var d = (target.position - position).normalized;
        rotation = new(N.Quaternion.CreateFromYawPitchRoll(System.MathF.Atan2(d.x, d.z), -System.MathF.Asin(d.y), 0));
    }
}

// Mass 1, no gravity.
public class Rigidbody : Component
{
    public Vector3 velocity;
    Vector3 force;
    public void AddForce(Vector3 f) => force += f;

    internal void Step(float dt)
    {
        velocity += force * dt;
        force = default;
        transform.position += velocity * dt;
    }
}

// A trigger sphere of radius 0.5.
public class Collider : Component
{
    internal bool Touches(Collider o) => (transform.position - o.transform.position).magnitude < 1;
}

public class ParticleSystem : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
}
