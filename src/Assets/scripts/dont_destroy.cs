/*
 * Keeps only the first instance alive across scene loads; any later copy destroys itself when it
 * starts, so only one survives.
 */
using UnityEngine;

public class dont_destroy : MonoBehaviour {

    private static dont_destroy instance;

	void Start () {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(transform.gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
        
	}
	

}
