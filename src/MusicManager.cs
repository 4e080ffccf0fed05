/*
 * Plays the clip in songs matching the active scene's build index, so songs needs an entry for
 * each scene index this object appears in. In the game scene it hides and locks the cursor and
 * steps through mainSceneSongs, switching when the timer passes the current clip length times
 * songLengthModifier; other scenes get a visible, unlocked cursor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicManager : MonoBehaviour
{
    private AudioSource musicPlayer;

    [SerializeField] private AudioClip[] songs;
    [SerializeField] private int gameSceneIndex;
    [SerializeField] private float songLengthModifier;

    [SerializeField] private AudioClip[] mainSceneSongs;
    private float timer;
    private int nSongs;
    private int currentSongIndex;
    private float timeTilChange;

    // Start is called before the first frame update
    void Start()
    {
        musicPlayer = gameObject.GetComponent<AudioSource>();

        musicPlayer.clip = songs[SceneManager.GetActiveScene().buildIndex];
        musicPlayer.Play();

        if (SceneManager.GetActiveScene().buildIndex == gameSceneIndex)
        {
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
            // The first switch time comes from mainSceneSongs[0], e.g. a 120 s clip with modifier
            // 0.5 switches after 60 s.
            timeTilChange = mainSceneSongs[0].length * songLengthModifier;
        }
        else
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        nSongs = mainSceneSongs.Length;
    }

    // Update is called once per frame
    void Update()
    {
        if (SceneManager.GetActiveScene().buildIndex == gameSceneIndex)
        {
            timer += Time.deltaTime;

            // No further switches happen once the last entry is reached.
            if (timer > timeTilChange && currentSongIndex < nSongs - 1)
            {
                currentSongIndex += 1;
                musicPlayer.clip = mainSceneSongs[currentSongIndex];
                musicPlayer.Play();

                timer = 0;

                timeTilChange = musicPlayer.clip.length * songLengthModifier;
            }
        }
    }
}
