/*
 * Coin pickup: any trigger entry adds one coin to the run's static total, plays the coin clip at
 * this position and removes the coin.
 */
using UnityEngine;

public class geld_script : MonoBehaviour
{

    public AudioClip coin;
    void OnTriggerEnter2D(Collider2D other)
    {
        save_script.geld++;
        AudioSource.PlayClipAtPoint(coin, transform.position);
        Destroy(gameObject);
    }
}
