/*
 * Upgrade shop for three stats stored as PlayerPrefs levels: sd, cs and bv, which player_settings
 * applies in game. Each level costs 2000 plus 1000 per current level, up to level 10. A purchase
 * deducts and saves coins, saves the new level, and refreshes that stat's progress-bar sprite and
 * price text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class upgrade_script : MonoBehaviour {

    private int sd_level;
    private int cs_level;
    private int bv_level;
    /// <summary>
    /// Indexed by level 0 to 10, so it needs at least 11 sprites.
    /// </summary>
    public Sprite[] array;
    public AudioClip klik;
    public GameObject pb1; //progress bar
    public GameObject pb2;
    public GameObject pb3;
    public GameObject mt1; //money text
    public GameObject mt2;
    public GameObject mt3;

    private int geld;

    void Start ()
    {
        sd_level = PlayerPrefs.GetInt("sd_level");
        cs_level = PlayerPrefs.GetInt("cs_level");
        bv_level = PlayerPrefs.GetInt("bv_level");


        pb1.GetComponent<Image>().sprite = array[sd_level];
        pb2.GetComponent<Image>().sprite = array[cs_level];
        pb3.GetComponent<Image>().sprite = array[bv_level];

        // Price shown is for the next level: level 3 shows 5000.
        mt1.GetComponent<Text>().text = (2000 + sd_level * 1000).ToString();
        mt2.GetComponent<Text>().text = (2000 + cs_level * 1000).ToString();
        mt3.GetComponent<Text>().text = (2000 + bv_level * 1000).ToString();
    }

    void Update()
    {
        // Coins are reread from PlayerPrefs each frame, so a coin change saved by another script
        // is used for the next purchase.
        geld = PlayerPrefs.GetInt("geld");
    }

    public void speed_decrease()
    {
        // Level 10 is the cap. A purchase happens only when affordable: at level 3 with 4999 coins
        // nothing happens, while 5000 buys it and leaves 0.
        if (sd_level < 10 && geld >= 2000 + sd_level * 1000)
        {
            AudioSource.PlayClipAtPoint(klik, transform.position);
            // Coins are saved before the level, and both are written immediately, so leaving the
            // scene keeps the purchase.
            geld = geld - (2000 + sd_level * 1000);
            PlayerPrefs.SetInt("geld", geld);
            sd_level++;
            PlayerPrefs.SetInt("sd_level", sd_level);
            // After reaching level 10, the price text shows 12000, but the cap check blocks any
            // further purchase.
            pb1.GetComponent<Image>().sprite = array[sd_level];
            mt1.GetComponent<Text>().text = (2000 + sd_level * 1000).ToString();
        }
  
    }

    public void collider_size()
    {
        if (cs_level < 10 && geld >= 2000 + cs_level * 1000)
        {
            AudioSource.PlayClipAtPoint(klik, transform.position);
            geld = geld - (2000 + cs_level * 1000);
            PlayerPrefs.SetInt("geld", geld);
            cs_level++;
            PlayerPrefs.SetInt("cs_level", cs_level);
            pb2.GetComponent<Image>().sprite = array[cs_level];
            mt2.GetComponent<Text>().text = (2000 + cs_level * 1000).ToString();
        }

    }

    public void besluitvaardigheid()
    {
        if (bv_level < 10 && geld >= 2000 + bv_level * 1000)
        {
            AudioSource.PlayClipAtPoint(klik, transform.position);
            geld = geld - (2000 + bv_level * 1000);
            PlayerPrefs.SetInt("geld", geld);
            bv_level++;
            PlayerPrefs.SetInt("bv_level", bv_level);
            pb3.GetComponent<Image>().sprite = array[bv_level];
            mt3.GetComponent<Text>().text = (2000 + bv_level * 1000).ToString();
        }
    }

    
  

}
