/*
 * Drives the player: it moves forward every frame at the static speed snelheid, which scoreScript
 * raises as the score grows. Holding left or right turns the player 90 degrees after a random
 * delay. Releasing straightens it again unless sterk_script.sterk is set. Android touches on
 * either screen half count as left or right; otherwise the arrow keys are read. player_settings
 * sets responseTijd, and the reset flag allows only one turn per press.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class player_movement : MonoBehaviour
{

    private float midden;
    private Touch aanraak;
    private float response;
    public static float snelheid = 0.8f;
    public static float responseTijd = 1f;
    public int responsivness;
    private bool reset = true;


    // Use this for initialization
    void Start()
    {
        // Screen.width is an int, so this is integer division: 1081 pixels gives 540. A touch
        // exactly on midden matches neither side.
        midden = Screen.width / 2;
    }

    // Update is called once per frame
    void Update()
    {
        beweging();
    }

    private void beweging()
    {
        // Translate uses local space, so the same up vector moves left when rotated +90 degrees
        // and right at -90 degrees.
        transform.Translate(Vector2.up * snelheid * Time.deltaTime);
        if (Application.platform == RuntimePlatform.Android && Input.touchCount > 0)
        {
            aanraak = Input.GetTouch(0);
            // Lifting the finger straightens the player (unless invulnerable) and rearms reset for
            // the next press.
            if (aanraak.phase == TouchPhase.Ended || aanraak.phase == TouchPhase.Canceled)
            {
                if (!sterk_script.sterk)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                reset = true;
            }
            else if (aanraak.position.x < midden)
            {
                // reset is cleared when a turn starts, so holding the side does not start a new
                // coroutine every frame.
                if (reset)
                {
                    reset = false;
                    StartCoroutine(timerL());
                }
            }
            else if (aanraak.position.x > midden)
            {
                if (reset)
                {
                    reset = false;
                    StartCoroutine(timerR());
                }
            }
        }
        else
        {
            // This branch also runs on Android when there are no touches. With no arrow held, it
            // straightens the player and rearms reset each frame.
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                if (reset)
                {
                    reset = false;
                    StartCoroutine(timerL());
                }
            }
            else if (Input.GetKey(KeyCode.RightArrow))
            {
                if (reset)
                {
                    reset = false;
                    StartCoroutine(timerR());
                }
            }
            else
            {
                if (!sterk_script.sterk)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                reset = true;
            }
        }
    }

    IEnumerator timerL()
    {
        // The delay lies between 0 and responseTijd, divided by responsivness. For example,
        // responseTijd 0.7 (bv_level 3) and responsivness 2 give up to 0.35 s.
        response = Random.Range(0, responseTijd) / responsivness;
        yield return new WaitForSeconds(response);
        // A +90 degree z rotation turns the local up vector to point left; timerR uses -90 for
        // right.
        transform.rotation = Quaternion.Euler(0, 0, 90);

    }

    IEnumerator timerR()
    {
        response = Random.Range(0, responseTijd) / responsivness;
        yield return new WaitForSeconds(response);
        transform.rotation = Quaternion.Euler(0, 0, -90);
    }

}
