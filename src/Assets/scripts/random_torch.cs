/*
 * Gives each torch's Animator a random playback speed between 0.5 and 1.5, so torches don't
 * animate in lockstep.
 */
using UnityEngine;

public class random_torch : MonoBehaviour {

    private Animator Tanimator;
	
	
	void Start () {
        Tanimator = GetComponent<Animator>();
        Tanimator.speed = Random.Range(0.5f, 1.5f);
	}
	

}
