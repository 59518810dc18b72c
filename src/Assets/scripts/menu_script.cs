/*
 * Main-menu button handlers; each plays a click sound. Starting singleplayer shows the backstory
 * only the first time, using a "begin" flag kept in PlayerPrefs. Quitting goes through a
 * confirmation panel that can be opened and closed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu_script : MonoBehaviour
{


    public GameObject zeker_quit_scherm;
    public AudioClip klik;
    private int begin;
    // Use this for initialization
    void Start()
    {
        begin = PlayerPrefs.GetInt("begin");
    }

    public void StartSingleplayer()
    {
        AudioSource.PlayClipAtPoint(klik, transform.position);
        // begin is read once in Start; any value other than 1 (0 on a fresh install) counts as
        // first play.
        if (begin != 1)
        {
            // LoadScene takes effect after the current frame, so the flag below is still written.
            SceneManager.LoadScene("backstory");
            PlayerPrefs.SetInt("begin", 1);
        }
        else
        {
            SceneManager.LoadScene("singleplayer");
        }
        
    }

    public void openUpgrades()
    {
        AudioSource.PlayClipAtPoint(klik, transform.position);
        SceneManager.LoadScene("character");
    }

    public void zeker_quit()
    {
        AudioSource.PlayClipAtPoint(klik, transform.position);
        zeker_quit_scherm.SetActive(true);
    }

    public void cancel_quit()
    {

        AudioSource.PlayClipAtPoint(klik, transform.position);
        zeker_quit_scherm.SetActive(false);
    }

    public void quit()
    {
        AudioSource.PlayClipAtPoint(klik, transform.position);
        Application.Quit();
    }
}
