// The host's part, which the engine does in a real build: lays out each scene as it loads, feeds the
// stand-in keyboard and mouse from standard input, runs the frames and prints what a player would see.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Runs one batch per input line: apply its tokens in order, run its frames, then print one
    /// summary, or the quit notice if a script asked to close, which also ends reading.
    /// </summary>
    public static void Main()
    {
        bool quit = false;
        bool loaded = false;
        Application.quitting += () => quit = true;
        // Lay always returns true, so each load, this first one included, sets loaded for the
        // frame loop below.
        SceneManager.sceneLoaded += scene => loaded = Lay(scene.buildIndex);
        UnityEngine.Random.InitState(1);
        SceneManager.LoadScene(0);
        // LoadScene only records the request; this frame on an empty world performs it and lays
        // out scene 0, whose scripts first run on the next frame.
        World.Frame(0f);

        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // A batch runs one frame unless a *N token says otherwise; 'Escape *3' presses Escape
            // and runs three frames, but only the first sees the press, since presses last one
            // frame.
            int frames = 1;
            foreach (string token in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = token.Split('=');
                // Only the part before '=' is split on dots, so a decimal such as the 0.5 in
                // Axis=0.5 is not read as Name.Method.
                string[] target = parts[0].Split('.');
                if (token.StartsWith("*"))
                {
                    frames = int.Parse(token.Substring(1));
                }
                else if (parts[0] == "mouse")
                {
                    string[] xy = parts[1].Split(',');
                    Input.mousePosition = new Vector3(Number(xy[0]), Number(xy[1]), 0f);
                }
                else if (target.Length > 1)
                {
                    // Find throws if no object bears that name; with no '=' the method receives
                    // null, and a method no script has is skipped.
                    Find(target[0]).SendMessage(target[1], parts.Length > 1 ? parts[1] : null);
                }
                else if (parts.Length > 1)
                {
                    // The axis keeps this value across batches until set again, since frames never
                    // release axes.
                    Input.SetAxis(parts[0], Number(parts[1]));
                }
                else
                {
                    Input.Press(token);
                }
            }
            // A new scene shows after its first frame, as the engine draws it.
            for (int i = 0; (i < frames || loaded) && !quit; i++)
            {
                // Cleared before each frame so only a load in that frame forces one more: with one
                // frame asked and a load in it, two frames run.
                loaded = false;
                World.Frame(0.02f);
            }
            Console.WriteLine(quit ? "quit: the application asked to close" : Show());
        }
        if (!quit)
        {
            Console.WriteLine("end of input");
        }
    }

    private static bool Lay(int index)
    {
        // Every load makes a Music object first, holding five 4-second scene songs and three game
        // songs lasting 2, 3 and 4 seconds.
        World.Set(Make("Music").AddComponent<AudioSource>().gameObject.AddComponent<MusicManager>(), "gameSceneIndex", 2, "songLengthModifier", 0.5f,
            "songs", new[] { "MenuSong", "IntroSong", "GameSong", "CatWinsSong", "OwnerWinsSong" }.Select(n => new AudioClip { name = n, length = 4f }).ToArray(),
            "mainSceneSongs", new[] { 2f, 3f, 4f }.Select(n => new AudioClip { name = "Song" + n, length = n }).ToArray());
        if (index == 0)
        {
            Make("LevelManager").AddComponent<LevelManager>();
            Make("Exit").AddComponent<ApplicationManager>();
            // Inactive from the start, so Frame runs none of its scripts and Show reports it
            // hidden until toggled.
            Make("Options").AddComponent<ActiveStateToggler>().gameObject.SetActive(false);
            Make("Lamp").AddComponent<Light>().gameObject.AddComponent<ChangeColor>();
            Make("Shape").AddComponent<SpriteRenderer>().gameObject.AddComponent<ChangeColor>();
            Make("Window").AddComponent<TiltWindow>();
            foreach (string slider in new[] { "Red", "Green", "Blue" })
            {
                Make(slider).AddComponent<Text>().gameObject.AddComponent<ShowSliderValue>();
            }
        }
        else if (index == 1)
        {
            World.Set(Make("Intro").AddComponent<Intro>(), "nextSceneToLoad", 2);
        }
        else if (index == 2)
        {
            World.Set(Make("GameplayManager").AddComponent<GameplayManager>(), "breakLimit", 2, "catWinningSceneIndex", 3, "ownerWinningSceneIndex", 4);
            Make("ScoreKeeper").AddComponent<ScoreKeeper>();
            for (int floor = 0; floor < 2; floor++)
            {
                // Each floor sits 5 units above the last: its room is a 20 by 4 box centred at x
                // 0, and its 1 by 2 stair stands at x 6.
                World.Set(Make("Room" + (floor + 1), "", 0f, floor * 5f, 20f, 4f).AddComponent<RoomScript>(), "roomID", floor + 1);
                Sprite closed = new Sprite { name = "closed" };
                GameObject stair = Make("Stair" + (floor + 1), "", 6f, floor * 5f, 1f, 2f);
                // The renderer starts on the very Sprite the script holds as closed, so Show
                // prints closed until the stair swaps it.
                stair.AddComponent<SpriteRenderer>().sprite = closed;
                World.Set(stair.AddComponent<Stair>(), "open", new Sprite { name = "open" }, "closed", closed);
            }
            World.Set(Find("Stair1").GetComponent<Stair>(), "partnerTransform", Find("Stair2").transform);
            World.Set(Find("Stair2").GetComponent<Stair>(), "partnerTransform", Find("Stair1").transform);
            foreach (string name in new[] { "Cat", "Owner" })
            {
                // Cat starts at x -4 on floor 1 and Owner at x 6 on floor 2, on top of Stair2;
                // each also overlaps its floor's room, so the first frame sends those enter
                // messages.
                GameObject player = Make(name, name, name == "Cat" ? -4f : 6f, name == "Cat" ? 0f : 5f, 1f, 1f);
                player.AddComponent<Animator>();
                player.AddComponent<SpriteRenderer>();
                World.Set(player.AddComponent<Movement>(), "currentCharacter", name, "speed", 4f, "height", 1f, "minX", -9f, "maxX", 9f);
                World.Set(player.AddComponent<ObjectInteraction>(), "currentCharacter", name, "damage", name == "Cat" ? 1f : -1f);
            }
            foreach ((string name, float x, float y) in new[] { ("Vase", -2f, 0f), ("Plant", 2f, 5f), ("TV", -6f, 5f) })
            {
                // Breakables are 1 by 1 boxes; only the TV has its own tag and a tvDeath clip,
                // while the other two get the BreakableObject tag and null.
                GameObject breakable = Make(name, name == "TV" ? "TV" : "BreakableObject", x, y, 1f);
                breakable.AddComponent<SpriteRenderer>();
                breakable.AddComponent<AudioSource>();
                breakable.AddComponent<Animator>();
                World.Set(breakable.AddComponent<BreakableObject>(), "maxHealth", 2f, "sfxBreak", new AudioClip { name = "Break", length = 1f },
                    "tvDeath", name == "TV" ? new AudioClip { name = "TVDeath", length = 2f } : null);
            }
        }
        else
        {
            Make("Score").AddComponent<Text>().gameObject.AddComponent<ScoreDisplay>();
            Make("BackToMenu").AddComponent<BackToMenu>();
        }
        return true;
    }

    /// <summary>
    /// Tag defaults to the empty string, not Untagged, and a box collider is added only for a
    /// positive width, so a call without sizes makes none.
    /// </summary>
    private static GameObject Make(string name, string tag = "", float x = 0f, float y = 0f, float width = 0f, float height = 1f)
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0f);
        if (width > 0f)
        {
            gameObject.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        }
        return gameObject;
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static GameObject Find(string name)
    {
        // Searches inactive objects too, which Show needs for the hidden Options panel; it throws
        // when no name matches and returns the earliest of duplicates.
        return World.objects.First(o => o.name == name);
    }

    private static string Format(string format, params object[] values)
    {
        return string.Format(CultureInfo.InvariantCulture, format, values);
    }

    private static string Rgba(Color color)
    {
        // At most two decimals per channel: white prints as (1,1,1,1) and 0.456 as 0.46.
        return Format("({0:0.##},{1:0.##},{2:0.##},{3:0.##})", color.r, color.g, color.b, color.a);
    }

    private static string Show()
    {
        int scene = SceneManager.GetActiveScene().buildIndex;
        string shown = "scene " + scene + ", music " + Find("Music").GetComponent<AudioSource>().clip.name;
        if (scene == 0)
        {
            Quaternion tilt = Find("Window").transform.localRotation;
            return shown + Format(", lamp {0}, shape {1}, labels {2}/{3}/{4}, options {5}, tilt x {6:0.###} y {7:0.###}",
                Rgba(Find("Lamp").GetComponent<Light>().color), Rgba(Find("Shape").GetComponent<Renderer>().material.color), Find("Red").GetComponent<Text>().text,
                Find("Green").GetComponent<Text>().text, Find("Blue").GetComponent<Text>().text, Find("Options").activeSelf ? "shown" : "hidden", tilt.x, tilt.y);
        }
        if (scene != 2)
        {
            // The Intro object has no Text, so ?. yields null and scene 1's line ends in an empty
            // field; scenes 3 and up read the Score label.
            return shown + ", " + Find(scene == 1 ? "Intro" : "Score").GetComponent<Text>()?.text;
        }
        GameplayManager manager = Object.FindObjectOfType<GameplayManager>();
        foreach (string name in new[] { "Cat", "Owner" })
        {
            Transform transform = Find(name).transform;
            // Facing is the sign of localScale.x: only a positive scale prints right.
            shown += Format(", {0} x {1:0.##} room {2} facing {3}", name, transform.position.x, name == "Cat" ? manager.catRoom : manager.ownerRoom, transform.localScale.x > 0f ? "right" : "left");
        }
        foreach (string name in new[] { "Vase", "Plant", "TV" })
        {
            shown += Format(", {0} {1} {2}", name, Find(name).GetComponent<BreakableObject>().health, Rgba(Find(name).GetComponent<SpriteRenderer>().color));
        }
        return shown + Format(", broken {0}, stairs {1}/{2}, cursor {3} {4}", manager.nBroken, Find("Stair1").GetComponent<SpriteRenderer>().sprite.name,
            Find("Stair2").GetComponent<SpriteRenderer>().sprite.name, Cursor.visible ? "shown" : "hidden", Cursor.lockState);
    }
}
