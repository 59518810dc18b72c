/*
 * Makes this object (typically a camera) follow the Player-tagged object vertically only, keeping
 * the y offset captured at start. It eases toward the target with SmoothDamp and uses a different
 * target and timing while the player is turned.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class player_follow : MonoBehaviour {

    private Transform pos;
    private float yVerschil;
    public float smoothnessAfstand = 0.2f;
    public float smoothtime = 0.3f;
    public float smoothtimeOmhoog = 0.5f;
    private float yVelocity;

	void Start () {
        GameObject pm = GameObject.FindGameObjectWithTag("Player");
        pos = pm.transform;
        // The offset is taken once. For example, camera y 2 and player y 0 give 2, so the camera
        // then aims at player y + 2.
        yVerschil = transform.position.y - pos.position.y;
	}
	

	void Update () {
        Vector3 posPlayer = transform.position;
        posPlayer.y = pos.position.y + yVerschil;

        // A nonzero z angle means player_movement has turned the player left or right. The target
        // is then raised by smoothnessAfstand (player y 10 gives 12.2 with defaults) and
        // smoothtime is used. yVelocity is shared by both branches so switching stays smooth.
        if (pos.eulerAngles.z != 0)
        {
            posPlayer.y = pos.position.y + yVerschil + smoothnessAfstand;
            float newPosy = Mathf.SmoothDamp(transform.position.y, posPlayer.y, ref yVelocity, smoothtime);
            transform.position = new Vector3(transform.position.x, newPosy, transform.position.z);
        }
        else
        {
            float newPosy = Mathf.SmoothDamp(transform.position.y, posPlayer.y, ref yVelocity, smoothtimeOmhoog);
            transform.position = new Vector3(transform.position.x, newPosy, transform.position.z);
        }

    }
}
