/*
 * Ends the level in a win: when a player-tagged collider enters this trigger, it calls Won on the
 * game manager found at Start.
 */
using UnityEngine;

public class Door : MonoBehaviour {
	
	private GameObject _GameManager;
	
	public GUIStyle guiStyle;
	public bool FindAllCoin;
	
	void Start(){
		_GameManager = GameObject.FindWithTag("GameController");
	}
	
	void OnGUI()
	{
	}
	
	void OnTriggerEnter(Collider other){
	if(other.tag == "NormalPlayer" || other.tag == "UberPlayer"){
			_GameManager.GetComponent<MDGameManager>().Won();
		}
	}
}
