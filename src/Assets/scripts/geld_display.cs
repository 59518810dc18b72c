/*
 * Shows the coin count in a Text on the same object, choosing the live or the saved value
 * depending on the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class geld_display : MonoBehaviour {

    private Text txtRef;

    void Start()
    {
        txtRef = GetComponent<Text>();
        txtRef.text = PlayerPrefs.GetInt("geld").ToString();
    }

    void  Update()
    {
        // During a run, coins are held in save_script.geld and only saved on death or quit, so
        // this scene shows the live static instead of PlayerPrefs.
        if (SceneManager.GetActiveScene().name == "singleplayer")
        {
            txtRef.text = save_script.geld.ToString();
        }
        else
            txtRef.text = PlayerPrefs.GetInt("geld").ToString();
    }

}
