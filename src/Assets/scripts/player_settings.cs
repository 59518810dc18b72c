/*
 * Applies the three purchased upgrade levels from PlayerPrefs to gameplay when the player spawns.
 * It sets the score-based speed divisor, this object's box collider width and the maximum turn
 * delay.
 */
using UnityEngine;

public class player_settings : MonoBehaviour {


    private int sd_level;
    private int cs_level;
    private int bv_level;


	void Start () {
        sd_level = PlayerPrefs.GetInt("sd_level");
        cs_level = PlayerPrefs.GetInt("cs_level");
        bv_level = PlayerPrefs.GetInt("bv_level");
        setSpeedIncrease();
        setColliderSize();
        setDecisiveness();
	}

    void setSpeedIncrease()
    {
        // A larger divisor slows speed growth in scoreScript: level 5 gives 2000, so each point
        // adds less speed.
        scoreScript.snelheidIncrease = 1500 + sd_level * 100;
    }

    void setColliderSize()
    {
        // Width shrinks by 0.01 per level, from 0.25 at level 0 to 0.15 at level 10; the height
        // stays 0.15.
        gameObject.GetComponent<BoxCollider2D>().size = new Vector2(.25f - (cs_level * .01f), .15f);
    }

    void setDecisiveness()
    {
        // Level 3 gives 0.7 seconds; level 10 gives 0, making turns immediate.
        player_movement.responseTijd = 1f - (bv_level * .1f);
    }
}
