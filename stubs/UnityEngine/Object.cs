// Stand-in for the Unity engine: objects, components and scripts, held in World's list.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public string name { get; set; }

    // As in the engine, a destroyed object compares equal to null.
    public static bool operator ==(Object a, Object b)
    {
        if (a is null || a.destroyed)
        {
            return b is null || b.destroyed;
        }
        return ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b)
    {
        return !(a == b);
    }

    public static T FindObjectOfType<T>() where T : Object
    {
        return World.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// Takes effect at once here, unlike Unity, which destroys the object only after the current
    /// frame's Update loop.
    /// </summary>
    public static void Destroy(Object obj)
    {
        obj.destroyed = true;
        if (obj is Component component)
        {
            component.gameObject.components.Remove(component);
        }
        else if (obj is GameObject gameObject)
        {
            World.Remove(gameObject);
        }
    }

    public static void DontDestroyOnLoad(Object target)
    {
        GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
        gameObject.kept = true;
    }
}

public class GameObject : Object
{
    internal List<Component> components = new List<Component>();
    internal bool kept;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        World.objects.Add(this);
    }

    public string tag { get; set; } = "Untagged";
    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;

    /// <summary>
    /// Only flips the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
    /// scripts.
    /// </summary>
    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public bool CompareTag(string tag)
    {
        return this.tag == tag;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public static GameObject FindGameObjectWithTag(string tag)
    {
        return World.objects.FirstOrDefault(o => o.activeSelf && o.CompareTag(tag));
    }

    // Calls the method of that name, public or private, on each script of this object; the
    // value is converted to the method's parameter type.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
        {
            script.Call(methodName, value);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }
}

public class MonoBehaviour : Component
{
    internal bool started;

    internal void Call(string methodName, object value = null)
    {
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        // A method no script has is skipped silently, unlike Unity's SendMessage, which by default
        // logs an error when nothing receives it.
        if (method == null)
        {
            return;
        }
        ParameterInfo[] parameters = method.GetParameters();
        method.Invoke(this, parameters.Length == 0 ? null : new object[] { World.To(value, parameters[0].ParameterType) });
    }
}

public class Transform : Component
{
    // No parents: position and localPosition are one value.
    public Vector3 position { get; set; }
    public Vector3 localPosition { get { return position; } set { position = value; } }
    public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
    public Quaternion localRotation { get; set; } = Quaternion.identity;
}
