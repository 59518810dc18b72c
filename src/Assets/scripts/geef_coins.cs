/*
 * Offers a rewarded video that adds 100 coins when watched to the end. The coin total is reread
 * from PlayerPrefs every frame, so the reward is added to the stored value and saved back
 * immediately.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class geef_coins : MonoBehaviour
{

    [SerializeField]
    private string gameID = "YOUR_UNITY_ADS_GAME_ID";
    private int geld;


    void Start()
    {
        Advertisement.Initialize(gameID);
    }

    void Update()
    {
        // Rereading each frame keeps the local copy in step with purchases or other writers of the
        // same key.
        geld = PlayerPrefs.GetInt("geld");
    }

    public void ShowAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;


        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void AdCallbackhandler(ShowResult result)
    {
        // Only a Finished result pays. If the ad is skipped or fails, nothing is added, and when
        // no ad is ready ShowAd does nothing.
        if (result == ShowResult.Finished)
        {
            geld = geld + 100;
            PlayerPrefs.SetInt("geld", geld);
        }
    }
}
