/*
 * Fills the game-over labels from scoreScript's static values and hides the in-game score text.
 */
using UnityEngine;
using UnityEngine.UI;

public class show_score : MonoBehaviour {

    public Text score;
    public Text highscore;

    public GameObject scoregui;

    public void ShowScore()
    {
        scoregui.GetComponent<Text>().enabled = false;
        highscore.text = scoreScript.highscore.ToString();
        // A negative score leaves the score label unchanged; the highscore label is always
        // written.
        if (scoreScript.score >= 0)
        { score.text = scoreScript.score.ToString(); }

        

    }
}
