/*
 * Starts the attached Animation on load, and restarts it whenever it stops playing while isLooping
 * is set.
 */
using UnityEngine;

public class AnimationComponent : MonoBehaviour {
	public bool isLooping = true;
	void Start () {
		gameObject.GetComponent<Animation>().Play();
	}
	
	void Update () {
		if(!gameObject.GetComponent<Animation>().isPlaying && isLooping)
		{
			gameObject.GetComponent<Animation>().Play();
		}
	}
}
