/*
 * Holds shared match state and checks for a round end each frame: equal ownerRoom and catRoom
 * while isBreaking loads the cat-win scene and adds to catScore, and nBroken reaching breakLimit
 * loads the owner-win scene and adds to ownerScore.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameplayManager : MonoBehaviour
{
    public int nBroken { get; set; }
    public int ownerRoom { get; set; }
    public int catRoom { get; set; }
    public bool isBreaking { get; set; }

    private ScoreKeeper scoreKeeper;

    [SerializeField] private int breakLimit;
    [SerializeField] private int catWinningSceneIndex;
    [SerializeField] private int ownerWinningSceneIndex;

    void Start()
    {
        scoreKeeper = ScoreKeeper.scoreKeeper;
    }

    private void Update()
    {
        if (ownerRoom == catRoom && isBreaking)
        {
            SceneManager.LoadScene(catWinningSceneIndex);

            scoreKeeper.catScore += 1;
        }

        if (nBroken >= breakLimit)
        {
            SceneManager.LoadScene(ownerWinningSceneIndex);

            scoreKeeper.ownerScore += 1;
        }
    }
}
