/*
 * Handles player death, restarting and the one-time revive. Any 2D collision calls playerdood,
 * which does nothing while sterk_script.sterk is set. Otherwise it freezes movement, shows the
 * game-over screen, saves money and highscore, and plays the death clip. herstart counts restarts
 * in PlayerPrefs to decide when to show an ad, and tweede_kans (called by the rewarded-ad script)
 * revives the player once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class gameOverScript : MonoBehaviour
{

    public GameObject sterk;

    private player_movement playerMovement;
    public GameObject gameover_screen;
    public AudioClip dood;
    public GameObject TK_button;
    public GameObject scoregui;
    public show_score ShSc;
    private Animator animatieDing;
    private int showAD;
    private bool TweedeKans = true; 
    
	void Start () {
        playerMovement = GetComponent<player_movement>();
        animatieDing = GetComponent<Animator>();
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        showAD = PlayerPrefs.GetInt("ads");
        

    }

     void OnCollisionEnter2D(Collision2D col)
    {
        playerdood();
       
    }

    void playerdood()
    {
        // While sterk_script.sterk is true, collisions are ignored entirely, which is what makes
        // the spawned sterk object protective.
        if (!sterk_script.sterk)
        {
            playerMovement.enabled = false;
            gameover_screen.SetActive(true);
            ShSc.ShowScore();
            animatieDing.SetTrigger("isDood");
            // Coins and highscore live in static fields during a run; this is where they are
            // written to PlayerPrefs on death.
            PlayerPrefs.SetInt("geld", save_script.geld);
            PlayerPrefs.SetFloat("hscore", scoreScript.highscore);
            AudioSource.PlayClipAtPoint(dood, transform.position);
            // Once the revive has been used, TweedeKans is false, so on the next death the
            // second-chance button stays hidden.
            if (!TweedeKans)
            {
                TK_button.SetActive(false);
            }
        }

    }

    public void herstart()
    {
        // The counter persists across scenes. From 9 it becomes 10 and an ad is shown if ready,
        // with the counter stored as 0. If no ad is ready, the stored 10 stays, so the next
        // restart (11) tries again.
        showAD = showAD + 1;
        PlayerPrefs.SetInt("ads", showAD);
        if (showAD >= 10)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                PlayerPrefs.SetInt("ads", 0);
                SceneManager.LoadScene("singleplayer");
                Debug.Log("hoi");
            }
            else
            {
                SceneManager.LoadScene("singleplayer");
            }
        }
        else
        {
            SceneManager.LoadScene("singleplayer");
           
        }

        
    }

    public void tweede_kans()
    {
        // Allows one revive per scene load. The sterk prefab is spawned at the player's position,
        // and the in-game score text that ShowScore hid is re-enabled.
        if (TweedeKans)
        {
            Instantiate(sterk, transform.position, Quaternion.identity);
            playerMovement.enabled = true;
            gameover_screen.SetActive(false);
            animatieDing.Play("leeft");
            TweedeKans = false;
            scoregui.GetComponent<Text>().enabled = true;
        }
    }
}
