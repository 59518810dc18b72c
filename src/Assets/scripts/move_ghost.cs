/*
 * Makes the object drift upward at 0.2 units per second each frame until its y position reaches 4,
 * then it stops.
 */
using UnityEngine;

public class move_ghost : MonoBehaviour {


	void Update () {
        if(transform.position.y < 4)
             transform.Translate(Vector2.up * 0.2f * Time.deltaTime);
	}
}
