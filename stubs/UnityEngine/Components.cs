// Stand-in for the Unity engine: the built-in components the scripts use, assets and attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Animator : Component
{
    private Dictionary<string, bool> parameters = new Dictionary<string, bool>();

    public void SetBool(string name, bool value)
    {
        parameters[name] = value;
    }

    public void SetTrigger(string name)
    {
        parameters[name] = true;
    }

    // For the host: a trigger reads true once set.
    public bool GetBool(string name)
    {
        return parameters.TryGetValue(name, out bool value) && value;
    }
}

public class AudioClip : Object
{
    public float length { get; set; }
}

public class AudioSource : Component
{
    public AudioClip clip { get; set; }
    public bool isPlaying { get; private set; }

    /// <summary>
    /// isPlaying never turns false here, unlike Unity, where it does once the clip has finished.
    /// </summary>
    public void Play()
    {
        isPlaying = true;
    }
}

public class Material : Object
{
    public Color color { get; set; } = Color.white;
}

public class Renderer : Component
{
    public Material material { get; set; } = new Material();
}

public class Sprite : Object
{
}

public class SpriteRenderer : Renderer
{
    public Color color { get; set; } = Color.white;
    public Sprite sprite { get; set; }
}

public class Light : Component
{
    public Color color { get; set; } = Color.white;
}

public class Collider2D : Component
{
}

// A box centred on its object's position.
public class BoxCollider2D : Collider2D
{
    public Vector2 size { get; set; } = new Vector2(1f, 1f);

    /// <summary>
    /// Uses size alone, unlike Unity, where the collider's offset and the object's scale also shape
    /// the box.
    /// </summary>
    internal bool Overlaps(BoxCollider2D other)
    {
        Vector3 a = transform.position;
        Vector3 b = other.transform.position;
        return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2f && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2f;
    }
}

[AttributeUsage(AttributeTargets.Field)]
public class SerializeField : Attribute
{
}

public class TooltipAttribute : Attribute
{
    public TooltipAttribute(string tooltip)
    {
    }
}

public class RequireComponent : Attribute
{
    public RequireComponent(Type requiredComponent)
    {
    }
}
