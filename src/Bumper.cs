using UnityEngine;

public class Bumper : MonoBehaviour {

	//Magnitude variable is used to determine how much force is used to push the player
	public float repelMagnitude;
	//Vector3 casted to determine what direction the player will go
	private Vector3 repelDir;
	//Vector3 that represents the force with which the player is repelled
	private Vector3 repelForce;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Debug.DrawRay(transform.position, repelForce, Color.magenta);
	}
	
	//OnCollisionEnter determines whether the player has interacted with the bumper
	void OnCollisionEnter(Collision hit)
	{
		//Check tag of object, then add force
		if(hit.gameObject.tag == "NormalPlayer" || hit.gameObject.tag == "UberPlayer")
		{
			// The direction runs from the bumper's pivot to the first contact point, so the push
			// always points away from the bumper's centre rather than along the surface normal.
			repelDir = (hit.contacts[0].point - transform.position).normalized;
			repelForce = repelDir * repelMagnitude;
			// AddForce uses the default force mode, so the push is scaled by the marble's mass.
			hit.gameObject.rigidbody.AddForce(repelForce);
		}
	}
}
