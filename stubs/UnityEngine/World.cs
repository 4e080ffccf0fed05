// Stand-in for the engine's player loop, for the host: the objects in the world, the frame that runs
// their scripts, scene data for [SerializeField] fields, and emptying the world.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class World
{
    private static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

    public static List<GameObject> objects { get; } = new List<GameObject>();

    // Awake and Start for new scripts, trigger contacts, Update; then presses end and a requested scene loads.
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        // Awake waits for the next Frame here, unlike Unity, which calls it within AddComponent on
        // an active object.
        Scripts().Where(s => !s.started).ToList().ForEach(s => s.Call("Awake"));
        foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
        {
            script.started = true;
            script.Call("Start");
        }

        List<BoxCollider2D> colliders = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();
        HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        for (int i = 0; i < colliders.Count; i++)
        {
            for (int j = i + 1; j < colliders.Count; j++)
            {
                if (colliders[i].Overlaps(colliders[j]))
                {
                    now.Add((colliders[i], colliders[j]));
                }
            }
        }
        // Any two overlapping active boxes exchange these messages, unlike Unity, which needs a
        // trigger collider and a Rigidbody2D for trigger calls.
        Touch(now.Except(touching), "OnTriggerEnter2D");
        Touch(touching.Except(now), "OnTriggerExit2D");
        touching = now;

        foreach (MonoBehaviour script in Scripts())
        {
            script.Call("Update");
        }
        Input.EndFrame(false);

        if (SceneManager.requestedIndex != null)
        {
            objects.Where(o => !o.kept).ToList().ForEach(Remove);
            touching.Clear();
            SceneManager.LoadRequested();
        }
    }

    private static void Touch(IEnumerable<(BoxCollider2D, BoxCollider2D)> pairs, string message)
    {
        foreach ((BoxCollider2D a, BoxCollider2D b) in pairs.ToList())
        {
            a.gameObject.SendMessage(message, b);
            b.gameObject.SendMessage(message, a);
        }
    }

    private static List<MonoBehaviour> Scripts()
    {
        return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
    }

    internal static void Remove(GameObject gameObject)
    {
        objects.Remove(gameObject);
        gameObject.destroyed = true;
        gameObject.components.ForEach(c => c.destroyed = true);
    }

    // Sets fields by name, private ones too, as scene data would: Set(script, "speed", 4f, ...).
    public static T Set<T>(T target, params object[] namesAndValues) where T : Object
    {
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            FieldInfo field = target.GetType().GetField((string)namesAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            field.SetValue(target, To(namesAndValues[i + 1], field.FieldType));
        }
        return target;
    }

    internal static object To(object value, Type type)
    {
        if (value == null || type.IsInstanceOfType(value))
        {
            return value;
        }
        return type.IsEnum ? Enum.Parse(type, value.ToString()) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    public static void Clear()
    {
        objects.ToList().ForEach(Remove);
        touching.Clear();
        Input.EndFrame(true);
        SceneManager.requestedIndex = null;
        SceneManager.activeIndex = 0;
    }
}
