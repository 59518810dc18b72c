/*
 * Holds the run's coin total in a static field loaded from PlayerPrefs at start. On quit it writes
 * coins and highscore back and flushes PlayerPrefs to disk.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class save_script : MonoBehaviour {

    public static int geld;

    void Start()
    {
        geld = PlayerPrefs.GetInt("geld");
    }

    /// <summary>
    /// Covers quitting mid-run, where the death path that also saves these values never runs.
    /// </summary>
    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("geld", geld);
        PlayerPrefs.SetFloat("hscore", scoreScript.highscore);
        PlayerPrefs.Save();
    }
}
