/*
 * Runs a spinning tutorial pickup. When the NormalPlayer touches it, it pauses the stopwatch,
 * locks the player's rigidbody and shows a tutorial image until its X button is pressed. Closing
 * clears the locks, restarts the stopwatch and starts a triggerDelayMax-second cooldown, during
 * which entering again does nothing. MDGameManager's tutorialActive flag is set while the image is
 * open and cleared on close.
 */
using UnityEngine;

public class TutQmarkEvent : MonoBehaviour {

	private bool isTriggered;
	private float trigDel;
	private float triggerDelayMax = 3f;
	private bool trigAllowed = true;
	
	public Transform playerObj;
	public GUISkin tutGUISkin;
	public Texture2D TutorialImg;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(isTriggered)
		{
			// Reapplied every frame while the image is open. The close button sets the constraints
			// back to None.
			playerObj.rigidbody.constraints = 
					RigidbodyConstraints.FreezePositionX | 
					RigidbodyConstraints.FreezePositionY | 
					RigidbodyConstraints.FreezePositionZ |
					RigidbodyConstraints.FreezeRotationX | 
					RigidbodyConstraints.FreezeRotationY | 
					RigidbodyConstraints.FreezeRotationZ;
		}
		
		// After a close, counts trigDel down from 3 seconds, about 180 frames at 60 fps.
		// trigAllowed turns true once trigDel reaches zero or below.
		if(trigDel > 0f)
		{
			trigDel -= Time.deltaTime;
		}else{
			trigAllowed = true;
		}
		
		if(!isTriggered)
		{
			// Spins 75 degrees per second about its local up axis, only while the image is not
			// open.
			transform.Rotate(new Vector3(0f,1f,0f), 75f*Time.deltaTime);
		}
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(!isTriggered)
		{
			// Only the NormalPlayer tag counts, and only once the cooldown has let trigAllowed
			// turn true.
			if(other.tag == "NormalPlayer" && trigAllowed)
			{
				isTriggered = true;
				GameObject.FindWithTag("GameController").GetComponent<Stopwatch>().StopStopwatch();
				GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().tutorialActive = true;
			}
		}
	}
	
	void OnGUI()
	{
		GUI.skin = tutGUISkin;
		if(isTriggered)
		{
			// The image fills the 800x480 layout less a 25-pixel margin, and the X button sits in
			// its top right corner.
			GUI.DrawTexture(FormatRect(new Rect(25,25,750,430)), TutorialImg);
			if(GUI.Button(FormatRect(new Rect(710,40,50,50)), "X"))
			{
				playerObj.rigidbody.constraints = RigidbodyConstraints.None;
				isTriggered = false;
				// Starts the cooldown so the pickup cannot reopen straight away.
				trigDel = triggerDelayMax;
				trigAllowed = false;
				GameObject.FindWithTag("GameController").GetComponent<Stopwatch>().StartStopwatch();
				GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().tutorialActive = false;
			}
		}
	}
	
	/// <summary>
	/// Same 800x480 scaling as LevelStartScript.FormatRect: each axis is scaled by the screen's
	/// ratio to the layout, and the rectangle is returned as is on an 800x480 screen.
	/// </summary>
	Rect FormatRect(Rect inputRect)
	{
		//Input Rect
		Rect deviceResolution = new Rect(0,0,800,480);
		
		//Output Rect
		Rect outputRect = new Rect(0,0,0,0);
		
		Rect curRect = new Rect(0,0,Screen.width,Screen.height);
		
		if(deviceResolution != curRect)
		{
			//Formating x pos
			if(inputRect.x != 0)
			{
				outputRect.x = (inputRect.x/deviceResolution.width) * curRect.width;
			}else{
				outputRect.x = 0;
			}
			
			//Formating y pos
			if(inputRect.y != 0)
			{
				outputRect.y = (inputRect.y/deviceResolution.height) * curRect.height;
			}else{
				outputRect.y = 0;
			}
			
			//Divide the input by the target resolution and then multiply by current resolution
			outputRect.width = (inputRect.width/deviceResolution.width) * curRect.width;
			outputRect.height = (inputRect.height/deviceResolution.height) * curRect.height;
		}else{
			outputRect = inputRect;
		}
		
		return outputRect;
	}
}
