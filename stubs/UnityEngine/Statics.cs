// Stand-in for the Unity engine: input from a keyboard and mouse that the host sets, time, screen,
// cursor, log, random numbers and quitting.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public enum KeyCode
{
    Escape
}

public enum CursorLockMode
{
    None,
    Locked
}

public static class Input
{
    private static Dictionary<string, float> axes = new Dictionary<string, float>();
    private static HashSet<string> pressed = new HashSet<string>();

    public static Vector3 mousePosition { get; set; }

    public static float GetAxisRaw(string axisName)
    {
        axes.TryGetValue(axisName, out float value);
        return value;
    }

    public static bool GetButtonDown(string buttonName)
    {
        return pressed.Contains(buttonName);
    }

    public static bool GetKeyDown(KeyCode key)
    {
        return pressed.Contains(key.ToString());
    }

    // For the host: an axis keeps its value until changed.
    public static void SetAxis(string axisName, float value)
    {
        axes[axisName] = value;
    }

    // For the host: a button or key (by KeyCode name) is down for the next frame only.
    public static void Press(string name)
    {
        pressed.Add(name);
    }

    internal static void EndFrame(bool releaseAxes)
    {
        pressed.Clear();
        if (releaseAxes)
        {
            axes.Clear();
        }
    }
}

public static class Time
{
    public static float deltaTime { get; internal set; }
}

public static class Screen
{
    public static int width { get; set; } = 800;
    public static int height { get; set; } = 600;
}

public static class Cursor
{
    public static bool visible { get; set; } = true;
    public static CursorLockMode lockState { get; set; }
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.Error.WriteLine(message);
    }
}

public static class Random
{
    private static System.Random generator = new System.Random();

    public static float value => (float)generator.NextDouble();

    public static void InitState(int seed)
    {
        generator = new System.Random(seed);
    }
}

public static class Application
{
    public static event Action quitting;

    public static void Quit()
    {
        quitting?.Invoke();
    }
}
