using UnityEngine;

public class Teleporter : MonoBehaviour
{
	public Transform Teleporter_Out;
	
	void Start (){
		
	}
	
	// Update is called once per frame
	void Update (){
		
	}
	
	//OnTriggerEnter moves the player to the teleporter exit
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "NormalPlayer" || other.tag == "UberPlayer")
		{
			// Velocity is cleared first so the marble arrives at the exit at rest instead of
			// keeping its entry speed.
			other.rigidbody.velocity = Vector3.zero;
			other.transform.position = Teleporter_Out.position;
			// The marble takes the exit's rotation as well as its position.
			other.transform.rotation = Teleporter_Out.rotation;	
		}
	}	
}
