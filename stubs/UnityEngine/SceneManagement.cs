// Stand-in for the Unity engine: scenes by build index; the host lays each one out on sceneLoaded.
using System;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex { get; internal set; }
}

public static class SceneManager
{
    internal static int activeIndex;
    internal static int? requestedIndex;

    public static event Action<Scene> sceneLoaded;

    // The scene is loaded at the end of the frame.
    public static void LoadScene(int sceneBuildIndex)
    {
        requestedIndex = sceneBuildIndex;
    }

    public static Scene GetActiveScene()
    {
        return new Scene { buildIndex = activeIndex };
    }

    // Called by World.Frame once a scene is requested.
    internal static void LoadRequested()
    {
        activeIndex = requestedIndex.Value;
        requestedIndex = null;
        sceneLoaded?.Invoke(GetActiveScene());
    }
}
