using UnityEngine;

public class Checkpoint : MonoBehaviour {
    //Defines whether the checkpoint is the active checkpoint
	public bool checkpointActive;
	//For updating checkpoints
	public Material inactiveMaterial;
	public Material activeMaterial;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only the normal player can take a checkpoint, and an already active checkpoint ignores
	/// repeat entries.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "NormalPlayer" && checkpointActive == false)
		{
			// All checkpoints are deactivated before this one is marked, so exactly one stays
			// active after the game manager records it.
			GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().DeactivateCheckpoints();
			GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().Checkpoint();
			checkpointActive = true;
			gameObject.GetComponent<MeshRenderer>().material = activeMaterial;
		}
	}
	
	//For deactivating individual checkpoints
	public void DeactivateCheckpoint()
	{
		checkpointActive = false;
		gameObject.GetComponent<MeshRenderer>().material = inactiveMaterial;
	}
}
