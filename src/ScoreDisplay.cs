using UnityEngine;
using UnityEngine.UI;

public class ScoreDisplay : MonoBehaviour
{
    private Text myText;
    private ScoreKeeper scoreKeeper;

    // Start is called before the first frame update
    void Start()
    {
        myText = GetComponent<Text>();
        scoreKeeper = ScoreKeeper.scoreKeeper;

        //Display score
        myText.text = "Cat " + scoreKeeper.catScore + " - " + scoreKeeper.ownerScore + " Owner";
    }
}
