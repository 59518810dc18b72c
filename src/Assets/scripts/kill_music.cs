/*
 * On start, looks up the object named "background music" and destroys it, silencing that music in
 * this scene.
 */
using UnityEngine;

public class kill_music : MonoBehaviour {

    public GameObject bgs;
    void Start()
    {
        bgs = GameObject.Find("background music");
        Destroy(bgs);
    }
}
