/*
 * Scores the run from the player's height, shows score and highscore in this object's Text, and
 * raises the player's speed with height. highscore is loaded from PlayerPrefs and kept in a static
 * field so other scripts save and show it.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoreScript : MonoBehaviour
{
    public static float score;
    public static float highscore;

    private Transform pos;
    private float positie;
    public static float snelheidIncrease = 1500f;

    private Text txtRef;


    void Start()
    {
        txtRef = GetComponent<Text>();


        GameObject pm = GameObject.FindGameObjectWithTag("Player");
        pos = pm.transform;
        highscore = PlayerPrefs.GetFloat("hscore");


    }

    void Update()
    {
        // Height is counted in tenths of a unit: y 7.34 gives round(73.4) = 73.
        positie = Mathf.Round((pos.position.y * 10));
        UpdateScore();
        // With positie 73 and the default divisor 1500, speed is 0.8 + 73/1500, about 0.849.
        player_movement.snelheid = .8f + (positie / snelheidIncrease);
    }
    void UpdateScore()
    {
        score = positie - 40;

        // Score is positie minus 40, so heights below 4 units show as 0. A score equal to or above
        // the highscore replaces it immediately.
        if (score <= 0)
        {
            txtRef.text = "score: 0\nhighscore: " + highscore;
        }
        else if (score >= highscore)
        {
            highscore = score;
            txtRef.text = "score:" + score + "\nhighscore: " + highscore;
        }
        else
            txtRef.text = "score:" + score + "\nhighscore:" + highscore;
    }
}
