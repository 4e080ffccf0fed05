/*
 * Lets the player skip ahead: pressing Escape loads the scene whose build index is set in
 * nextSceneToLoad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour
{
    [SerializeField] private int nextSceneToLoad;

    private void SwitchScene()
    {
        SceneManager.LoadScene(nextSceneToLoad);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(nextSceneToLoad);
        }
    }
}
