/*
 * Gives every game test an emptied world and helpers that build objects the way a scene would,
 * setting script fields, private ones too, by name through World.Set. A test then drives
 * World.Frame itself and reads results back through Flag, the active scene index or the objects'
 * own fields. Objects made through Make carry a collider, so two of default size at the same
 * height less than one unit apart in x exchange enter messages on the next frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time, each in an emptied world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    /// <summary>
    /// xUnit constructs the class anew for each test, so every test starts from World.Clear.
    /// </summary>
    protected GameTest()
    {
        World.Clear();
    }

    /// <summary>
    /// Unlike the host's layout helper, the tag is the name and a 1 by 1 collider is always added.
    /// </summary>
    protected static GameObject Make(string name, float x = 0f, float y = 0f, float width = 1f, float height = 1f)
    {
        GameObject gameObject = new GameObject(name) { tag = name };
        gameObject.transform.position = new Vector3(x, y, 0f);
        gameObject.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return gameObject;
    }

    protected static GameObject Player(string tag, float x, float damage)
    {
        GameObject player = Make(tag, x);
        player.AddComponent<Animator>();
        // Tag and character name are one string; movement is limited to x -5 to 5.
        World.Set(player.AddComponent<Movement>(), "currentCharacter", tag, "speed", 4f, "height", 1f, "minX", -5f, "maxX", 5f);
        World.Set(player.AddComponent<ObjectInteraction>(), "currentCharacter", tag, "damage", damage);
        return player;
    }

    protected static BreakableObject Breakable(string tag, float x, float maxHealth)
    {
        GameObject breakable = Make(tag, x);
        breakable.AddComponent<SpriteRenderer>();
        breakable.AddComponent<AudioSource>();
        breakable.AddComponent<Animator>();
        return World.Set(breakable.AddComponent<BreakableObject>(), "maxHealth", maxHealth, "sfxBreak", new AudioClip { name = "Break" }, "tvDeath", new AudioClip { name = "TVDeath" });
    }

    protected static GameplayManager Manager(int breakLimit)
    {
        new GameObject("ScoreKeeper").AddComponent<ScoreKeeper>();
        return World.Set(new GameObject("Manager").AddComponent<GameplayManager>(), "breakLimit", breakLimit, "catWinningSceneIndex", 3, "ownerWinningSceneIndex", 4);
    }

    /// <summary>
    /// Reads bools and triggers alike; in the stub Animator a trigger, once set, stays true.
    /// </summary>
    protected static bool Flag(GameObject gameObject, string name)
    {
        return gameObject.GetComponent<Animator>().GetBool(name);
    }

    protected static int ActiveScene()
    {
        return SceneManager.GetActiveScene().buildIndex;
    }
}
