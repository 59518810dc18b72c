/*
 * Shows a rewarded video for the second-chance button and, only when it is watched to the end,
 * revives the player through gameOverScript.tweede_kans.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class tweede_kans : MonoBehaviour {

    [SerializeField]
    private string gameID = "YOUR_UNITY_ADS_GAME_ID";

    public gameOverScript gameover;
    void Start()
    {
        Advertisement.Initialize(gameID);
    }


    public void ShowAd() {
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;
       

        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void AdCallbackhandler(ShowResult result)
    {
        // Skipped or failed ads give no revive, and when no ad is ready ShowAd does nothing.
        if (result == ShowResult.Finished)
        {
            gameover.tweede_kans();
        }
    }
}
