/*
 * Opens a secret passage when something enters this trigger. It plays a click and disables its own
 * collider so it fires only once. After one second it starts sliding geheime_gang to the left with
 * a sliding sound.
 */
using UnityEngine;
using System.Collections;

public class gang_script1 : MonoBehaviour {

    public GameObject geheime_gang;
    private bool beweeg;
    public AudioClip klikgeluid;
    public AudioClip muurSchuif;
    void OnTriggerEnter2D(Collider2D col)
    {
        AudioSource.PlayClipAtPoint(klikgeluid, transform.position);
        // Disabling the collider prevents repeated triggers from starting more coroutines and
        // sounds.
        gameObject.GetComponent<Collider2D>().enabled = false;
        StartCoroutine(muurschuif());
       
    }

    void Update()
    {
        if (beweeg)
        {
            // Moves left at 0.2 units per second. beweeg is never cleared here, so the passage
            // keeps sliding.
            geheime_gang.transform.Translate(Vector2.left * 0.2f * Time.deltaTime);
        }
    }

    IEnumerator muurschuif()
    {
        yield return new WaitForSeconds(1);
        beweeg = true;
        AudioSource.PlayClipAtPoint(muurSchuif, transform.position);
        
    }
}
