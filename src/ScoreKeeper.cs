using UnityEngine;


//Keeps scores through the scenes
public class ScoreKeeper : MonoBehaviour
{
    public static ScoreKeeper scoreKeeper;

    public int ownerScore;
    public int catScore;

    // Awake is called before any Start, so no other script finds a duplicate
    void Awake()
    {
        //So scores don't get erased between scenes
        if (scoreKeeper != null && scoreKeeper != this)
        {
            // Removes only this component, leaving its GameObject in the new scene.
            Destroy(this);
            return;
        }
        else if (scoreKeeper == null)
        {
            scoreKeeper = this;
            // The first instance survives scene loads and keeps both scores.
            DontDestroyOnLoad(gameObject);
        }
    }
}
