/*
 * Button handler that plays a click sound and returns to the menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class naar_menu : MonoBehaviour
{
    public AudioClip klik;
    public void naarMenu()
    {
        AudioSource.PlayClipAtPoint(klik, transform.position);
        SceneManager.LoadScene("menu");
    }
}
