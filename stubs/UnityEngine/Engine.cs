// Stand-in for the Unity engine: frames, input, time, randomness, quitting.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
namespace UnityEngine;

public static class Engine
{
    public static readonly List<GameObject> scene = new();
    static HashSet<(Collider, Collider)> touching = new();
    static float physicsTime;

    public static void Frame()
    {
        // One at a time, so that objects made by a Start get theirs first.
        while (Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => !b.started) is { } fresh)
        {
            fresh.started = true;
            fresh.Send("Start");
        }
        for (physicsTime += Time.deltaTime; physicsTime >= Time.fixedDeltaTime; physicsTime -= Time.fixedDeltaTime)
            foreach (var r in Object.FindObjectsOfType<Rigidbody>()) r.Step(Time.fixedDeltaTime);
        var c = Object.FindObjectsOfType<Collider>();
        var now = (from a in c from b in c where a != b && a.Touches(b) select (a, b)).ToHashSet();
        // Only OnTriggerEnter is sent, to both objects of a pair, and no Rigidbody is needed.
        // Unity also sends OnTriggerStay and OnTriggerExit and needs a Rigidbody on one side.
        foreach (var (a, b) in now.Except(touching)) a.gameObject.SendMessage("OnTriggerEnter", b);
        touching = now;
        foreach (var message in new[] { "Update", "LateUpdate" })
            foreach (var b in Object.FindObjectsOfType<MonoBehaviour>()) b.Send(message);
        scene.RemoveAll(g => g.destroyed);
        if (SceneManager.pending is int index) Load(index);
        Input.EndFrame();
    }

    // Keeps what DontDestroyOnLoad kept, builds the scene and wakes its objects.
    public static void Load(int index)
    {
        SceneManager.pending = null;
        scene.RemoveAll(g => !g.kept);
        int kept = scene.Count;
        SceneManager.scenes[index]();
        foreach (var g in scene.Skip(kept).ToList()) g.SendMessage("Awake");
        scene.RemoveAll(g => g.destroyed);
    }
}

// The start sets the keys held; the axes follow w/s and d/a.
public static class Input
{
    public static readonly HashSet<string> held = new();
    static HashSet<string> heldBefore = new();

    public static float GetAxis(string name) => name == "Vertical" ? Axis("w", "s") : Axis("d", "a");
    static float Axis(string plus, string minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
    public static bool GetKey(string name) => held.Contains(name);
    public static bool GetKeyDown(KeyCode key) => key.ToString().ToLower() is var name && GetKey(name) && !heldBefore.Contains(name);
    public static bool GetMouseButton(int button) => held.Contains("mouse " + button);
    internal static void EndFrame() => heldBefore = new(held);
}

public enum KeyCode { E }

public static class Time { public static float deltaTime, fixedDeltaTime = 0.02f; }

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Application
{
    public static bool isPlaying = true;
    public static void Quit() => isPlaying = false;
}
