/*
 * Pushes any player-tagged body entering this trigger with a force of Way times BoosterSpeed.
 */
using UnityEngine;

public class SpeedBooster : MonoBehaviour {
	
	public Vector3 Way;
	public float BoosterSpeed = 700;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "NormalPlayer" || other.tag == "UberPlayer")
		{
			other.rigidbody.AddForce(Way * BoosterSpeed);
		}
	}
}
