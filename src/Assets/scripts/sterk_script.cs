/*
 * While an instance lives, the static flag sterk is true; its coroutine destroys it after tijd
 * seconds, and OnDestroy clears the flag.
 */
using UnityEngine;
using System.Collections;

public class sterk_script : MonoBehaviour {

    public static bool sterk;
    public float tijd = 3f;

    void Start()
    {
        sterk = true;
        StartCoroutine(sterkTijd());
    }

    IEnumerator sterkTijd()
    {
        yield return new WaitForSeconds(tijd);
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        sterk = false;
    }
}
