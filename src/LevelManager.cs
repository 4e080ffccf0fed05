/*
 * Public wrappers that load a scene by build index or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    public void LoadScene(int index)
    {
        SceneManager.LoadScene(index);

    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
