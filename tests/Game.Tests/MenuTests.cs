/*
 * Checks the menu-side scripts against the stub engine, mostly by making one bare object with one
 * script, calling its public method or running World.Frame, and asserting on the state it leaves
 * behind: the active scene, the clip, the cursor, colours, label text, rotation or the active
 * flag. Scene switches are only requests, so each is followed by a frame before the scene index is
 * checked.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Scene 2 plays Game and scene 1 Intro, and the game songs last 2, 3 and 4 seconds; adding the
    /// source after the script works, since Awake waits for the next frame.
    /// </summary>
    private static AudioSource Music()
    {
        GameObject music = new GameObject("Music");
        World.Set(music.AddComponent<MusicManager>(), "gameSceneIndex", 2, "songLengthModifier", 0.5f,
            "songs", Array.ConvertAll(new[] { "Menu", "Intro", "Game" }, name => new AudioClip { name = name }),
            "mainSceneSongs", Array.ConvertAll(new[] { 2f, 3f, 4f }, length => new AudioClip { name = "Song" + length, length = length }));
        return music.AddComponent<AudioSource>();
    }

    [Fact]
    public void SceneSongPlaysAndGameSongsStepOnUnderAHiddenLockedCursor()
    {
        // The load finishes in this first frame on an empty world, so Music is made in scene 2 and
        // first runs in the 0.5 s frame.
        SceneManager.LoadScene(2);
        World.Frame(0.1f);
        AudioSource source = Music();
        World.Frame(0.5f);
        Assert.Equal("Game", source.clip.name);
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        World.Frame(0.6f);
        World.Frame(1f);
        Assert.Equal("Song3", source.clip.name);
        World.Frame(0.6f);
        World.Frame(5f);
        Assert.Equal("Song4", source.clip.name);

        SceneManager.LoadScene(1);
        World.Frame(0.1f);
        source = Music();
        World.Frame(0.1f);
        Assert.Equal("Intro", source.clip.name);
        Assert.True(source.isPlaying);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }

    [Fact]
    public void ButtonsIntroAndEscapeMoveBetweenScenes()
    {
        new GameObject("LevelManager").AddComponent<LevelManager>().LoadScene(1);
        World.Frame(0.1f);
        Assert.Equal(1, ActiveScene());
        World.Set(new GameObject("Intro").AddComponent<Intro>(), "nextSceneToLoad", 2);
        Input.Press("Escape");
        World.Frame(0.1f);
        Assert.Equal(2, ActiveScene());

        World.Set(new GameObject("Intro").AddComponent<Intro>(), "nextSceneToLoad", 3).gameObject.SendMessage("SwitchScene");
        World.Frame(0.1f);
        Assert.Equal(3, ActiveScene());
        // The scene loads removed both Intro objects, so only this BackToMenu reacts to Escape,
        // sending scene 3 back to 0.
        new GameObject("BackToMenu").AddComponent<BackToMenu>();
        Input.Press("Escape");
        World.Frame(0.1f);
        Assert.Equal(0, ActiveScene());
    }

    [Fact]
    public void QuitButtonsAskTheApplicationToQuit()
    {
        // Unsubscribed before asserting, because Application.quitting is static and would
        // otherwise count quits in later tests.
        int quits = 0;
        Action quit = () => quits++;
        Application.quitting += quit;
        new GameObject("LevelManager").AddComponent<LevelManager>().QuitGame();
        new GameObject("Exit").AddComponent<ApplicationManager>().Quit();
        Application.quitting -= quit;
        Assert.Equal(2, quits);
    }

    [Fact]
    public void SlidersSetOneChannelOnTheRendererElseTheLightAndAClickRecolours()
    {
        GameObject lamp = new GameObject("Lamp");
        lamp.AddComponent<Light>();
        // With no renderer the light takes the channel and the others stay 1, giving (0.5, 1,
        // 0.25, 1).
        lamp.AddComponent<ChangeColor>().SetRed(0.5f);
        lamp.GetComponent<ChangeColor>().SetBlue(0.25f);
        Assert.Equal(new Color(0.5f, 1f, 0.25f, 1f), lamp.GetComponent<Light>().color);

        GameObject shape = new GameObject("Shape");
        Material material = shape.AddComponent<SpriteRenderer>().material;
        shape.AddComponent<Light>();
        // With both present only the material changes; the light stays white.
        shape.AddComponent<ChangeColor>().SetGreen(0.25f);
        Assert.Equal(new Color(1f, 0.25f, 1f, 1f), material.color);
        Assert.Equal(Color.white, shape.GetComponent<Light>().color);
        // Alpha is zeroed first so the click is seen to restore it to 1; red only has to move away
        // from 1.
        material.color = new Color(1f, 1f, 1f, 0f);
        shape.GetComponent<ChangeColor>().OnPointerClick(null);
        Assert.Equal(1f, material.color.a);
        Assert.NotEqual(1f, material.color.r);
    }

    [Fact]
    public void SliderLabelShowsARoundedPercentage()
    {
        Text label = new GameObject("Label").AddComponent<Text>();
        // 0.456 is 45.6 percent, rounded to 46.
        label.gameObject.AddComponent<ShowSliderValue>().UpdateLabel(0.456f);
        Assert.Equal("46%", label.text);
    }

    [Fact]
    public void WindowTiltsTowardTheMouseEasedAndStaysLevelAtTheCentre()
    {
        Transform window = new GameObject("Window").AddComponent<TiltWindow>().transform;
        // Pointer at the bottom-right corner; the Euler result is compared exactly, since the stub
        // Quaternion has no tolerance.
        Input.mousePosition = new Vector3(Screen.width, 0f, 0f);
        World.Frame(0.1f);
        Assert.Equal(Quaternion.Euler(1.5f, 2.5f, 0f), window.localRotation);
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        World.Frame(1f);
        Assert.Equal(Quaternion.identity, window.localRotation);
    }

    [Fact]
    public void ToggleHidesThePanelAndASecondShowsIt()
    {
        ActiveStateToggler panel = new GameObject("Options").AddComponent<ActiveStateToggler>();
        panel.ToggleActive();
        Assert.False(panel.gameObject.activeSelf);
        panel.ToggleActive();
        Assert.True(panel.gameObject.activeSelf);
    }
}
