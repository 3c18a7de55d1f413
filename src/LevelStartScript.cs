/*
 * Runs a level's pre-play screen. Start freezes time, applies the saved marble skin and may hide
 * the joysticks. OnGUI then draws trophies, par and best times, and a hint until PLAY is pressed.
 * PLAY switches to the main camera, restores time, places the marble and starts the stopwatch and
 * the manager's spawn; after that OnGUI draws nothing. Layout rectangles are authored for an
 * 800x480 screen and pass through FormatRect on every draw. Saved progress, skins and control type
 * come from the MemoryManager-tagged object, and game state from the GameController-tagged one.
 */
using UnityEngine;

public class LevelStartScript : MonoBehaviour
{
	public GUISkin StartGuiSkin;
	/// <summary>
	/// Set true by the PLAY button. Once it is true the start screen stops drawing and
	/// WaitingToStart returns true.
	/// </summary>
	public bool playStarted;
	public Transform NormalMarble;
	/// <summary>
	/// World position the marble is moved to, and where the spawn particle is created, when play
	/// starts.
	/// </summary>
	public Vector3 StartPosition;
	public Transform spawnParticle;
	public Texture2D transBgImg;
	public Texture2D trophyBlackoutImg;
	public Texture2D trophyCompleteLvlImg;
	public Texture2D trophyCollectOrbImg;
	public Texture2D trophyParTimeImg;
	/// <summary>
	/// Indexed by the skin ID stored in MemoryManager, so it needs an entry for every ID that can
	/// be saved.
	/// </summary>
	public Texture2D[] MarbleSkins;
	public Texture2D openfeintBtnImg;
	public Texture2D btnNorm;
	public Texture2D btnPressed;
	
	/// <summary>
	/// All rectangles below are in the 800x480 reference layout and are scaled by FormatRect before
	/// drawing.
	/// </summary>
	private Rect levelStartBoxRect = new Rect(50,45,700,300);
	private Rect returnToMenuBtnRect = new Rect(50,360,220,100);
	private Rect playBtnRect = new Rect(600,360,150,100);
	private Rect trophyCompleteRect = new Rect(160,80,75,75);
	private Rect trophyCompleteTxtRect = new Rect(120,140,150,100);
	private Rect trophyCollectOrbRect = new Rect(360,80,75,75);
	private Rect trophyCollectOrbTxtRect = new Rect(320,140,150,100);
	private Rect trophyParTimeRect = new Rect(560,80,75,75);
	private Rect trophyParTimeTxtRect = new Rect(520,140,150,100);
	private Rect bestTimeRect = new Rect(520,230,150,100);
	private Rect bestTimeBGRect = new Rect(510,245,175,80);
	private Rect hintRect = new Rect(75,230,350,100);
	private Rect openFeintBtnRect = new Rect(380,360,100,100);
	void Start ()
	{
		// Time stays frozen, halting physics and scaled time, until the PLAY button sets timeScale
		// back to 1.
		Time.timeScale = 0; //Freezes time
		
		int ID = GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetMarbleSkinID();
		GameObject.FindWithTag("NormalPlayer").GetComponent<MeshRenderer>().material.mainTexture = MarbleSkins[ID];
		
		// Control type 1 hides the joysticks here, and the PLAY handler shows them again.
		if(GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetControlType() == 1)
		{
			GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().HideJoysticks();
		}
	}
	
	void Update ()
	{

	}
	
	void OnGUI()
	{
		// The skin asset itself is edited in place below, so the order of those edits decides how
		// each following button and label looks.
		GUI.skin = StartGuiSkin;
		
		if(!playStarted){
			GUI.Box(FormatRect(levelStartBoxRect), Application.loadedLevelName);
			
			DrawObjectiveDetails();
			
			// BACK TO MENU and PLAY share these backgrounds. They must be set before those buttons
			// because the last button overwrites them with its own image, and they are set again
			// on every pass.
			StartGuiSkin.button.normal.textColor = Color.white;
			StartGuiSkin.button.normal.background = btnNorm;
			StartGuiSkin.button.hover.background = btnNorm;
			StartGuiSkin.button.active.background = btnPressed;
			
			if(GUI.Button(FormatRect(returnToMenuBtnRect), "BACK TO MENU"))
			{
				Application.LoadLevel("MDMenu");
			}
			
			if(GUI.Button(FormatRect(playBtnRect), "PLAY"))
			{
				// Turns off the camera on this script's own object and turns on the
				// MainCamera-tagged one.
				camera.enabled = false;
				GameObject.FindWithTag("MainCamera").camera.enabled = true;
				
				playStarted = true;
				// Restores the time frozen in Start before the marble is placed and the stopwatch
				// starts.
				Time.timeScale = 1;
				SpawnPlayer();
				
				GameObject.FindWithTag("GameController").GetComponent<Stopwatch>().StartStopwatch();
				GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().Spawn();
				
				if(GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetControlType() == 1)
				{
					GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().ShowJoysticks();
				}
			}
			
			// The last button uses one image for all three states and shows no text.
			StartGuiSkin.button.normal.background = openfeintBtnImg;
			StartGuiSkin.button.hover.background = openfeintBtnImg;
			StartGuiSkin.button.active.background = openfeintBtnImg;
			if(GUI.Button(FormatRect(openFeintBtnRect),string.Empty))
			{
				GameObject.FindWithTag("Openfeint").GetComponent<OpenFeintManager>().LaunchOFDashboardWithLdr(Application.loadedLevelName);
			}
		}
	}
	
	/// <summary>
	/// Draws three trophy icons, each the earned image when MemoryManager returns 1 for that level
	/// and key and the blackout image otherwise. It then draws the labels, the hint and the
	/// best-time panel.
	/// </summary>
	void DrawObjectiveDetails()
	{
		MemoryManager memManager = GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>();
		
		if(memManager.GetTrophyCollected(Application.loadedLevelName, "COMPLETE") == 1){
		GUI.DrawTexture(FormatRect(trophyCompleteRect), trophyCompleteLvlImg);
		}else{
			GUI.DrawTexture(FormatRect(trophyCompleteRect), trophyBlackoutImg);
		}
		
		if(memManager.GetTrophyCollected(Application.loadedLevelName, "COLLECT") == 1){
			GUI.DrawTexture(FormatRect(trophyCollectOrbRect), trophyCollectOrbImg);
		}else{
			GUI.DrawTexture(FormatRect(trophyCollectOrbRect), trophyBlackoutImg);
		}
		
		if(memManager.GetTrophyCollected(Application.loadedLevelName, "PARTIME") == 1){
			GUI.DrawTexture(FormatRect(trophyParTimeRect), trophyParTimeImg);
		}else{
			GUI.DrawTexture(FormatRect(trophyParTimeRect), trophyBlackoutImg);
		}
		
		string parTimeDetails;
		
		float parMin = memManager.GetParTimeMin(Application.loadedLevelName);
		float parSec = memManager.GetParTimeSec(Application.loadedLevelName);
		// Seconds that round to under ten get a leading zero, so 2 minutes and 5.5 seconds reads
		// "2:05.50".
		parTimeDetails = "Par time\n" + parMin.ToString("f0") + ":" + parSec.ToString("f2");
		// Rounding to two places matches the "f2" output. For example, 9.996 prints as "10.00" and
		// rounds to 10, so it gets no extra zero.
		if(System.Math.Round(parSec, 2) < 10){
			parTimeDetails = "Par time\n" + parMin.ToString("f0") + ":0" + parSec.ToString("f2");
		}
		
		StartGuiSkin.label.normal.textColor = Color.black;
		StartGuiSkin.label.hover.textColor = Color.black;
		StartGuiSkin.label.active.textColor = Color.black;
		// Each label is drawn first in black, one pixel up and left of its place, and then again
		// in white on top at its true place, giving a shadow.
		Rect tempCompRect = new Rect(trophyCompleteTxtRect.x - 1, trophyCompleteTxtRect.y - 1, trophyCompleteTxtRect.width, trophyCompleteTxtRect.height);
		Rect tempCollRect = new Rect(trophyCollectOrbTxtRect.x - 1, trophyCollectOrbTxtRect.y - 1, trophyCollectOrbTxtRect.width, trophyCollectOrbTxtRect.height);
		Rect temptimeRect = new Rect(trophyParTimeTxtRect.x - 1, trophyParTimeTxtRect.y - 1, trophyParTimeTxtRect.width, trophyParTimeTxtRect.height);
		
		GUI.Label(FormatRect(tempCompRect), "Complete\nlevel");
		GUI.Label(FormatRect(tempCollRect), "Collect\nall orbs");
		GUI.Label(FormatRect(temptimeRect), parTimeDetails);
		
		Rect tempHint = new Rect(hintRect.x - 1, hintRect.y - 1, hintRect.width, hintRect.height);
		GUI.Label(FormatRect(tempHint), GetHintText());
		
		// Second pass, drawn in white at the true positions over the black copies.
		StartGuiSkin.label.normal.textColor = Color.white;
		StartGuiSkin.label.hover.textColor = Color.white;
		StartGuiSkin.label.active.textColor = Color.white;
		
		GUI.Label(FormatRect(trophyCompleteTxtRect), "Complete\nlevel");
		GUI.Label(FormatRect(trophyCollectOrbTxtRect), "Collect\nall orbs");
		GUI.Label(FormatRect(trophyParTimeTxtRect), parTimeDetails);
		
		GUI.Label(FormatRect(hintRect), GetHintText());
		
//		**BEST TIME DRAW**
		GUI.DrawTexture(FormatRect(bestTimeBGRect), transBgImg);
		float bestMin = memManager.GetBestTimeMin(Application.loadedLevelName);
		float bestSec = memManager.GetBestTimSec(Application.loadedLevelName);
		string bestTimeDetails = "Best Time\n" + bestMin.ToString("f0") + ":" + bestSec.ToString("f2");
		// Same leading-zero rule as the par time.
		if(System.Math.Round(bestSec, 2) < 10){
			bestTimeDetails = "Best Time\n" + bestMin.ToString("f0") + ":0" + bestSec.ToString("f2");
		}
		
		StartGuiSkin.label.normal.textColor = Color.black;
		StartGuiSkin.label.hover.textColor = Color.black;
		StartGuiSkin.label.active.textColor = Color.black;

		Rect shadowRect = new Rect(bestTimeRect.x -1, bestTimeRect.y -1, bestTimeRect.width, bestTimeRect.height);
		GUI.Label(FormatRect(shadowRect), bestTimeDetails);
		
		// The best time is drawn in yellow over its black shadow. Label colours stay yellow after
		// this returns, until the next pass sets them black again.
		StartGuiSkin.label.normal.textColor = Color.yellow;
		StartGuiSkin.label.hover.textColor = Color.yellow;
		StartGuiSkin.label.active.textColor = Color.yellow;
		
		GUI.Label(FormatRect(bestTimeRect), bestTimeDetails);
	}
	
	/// <summary>
	/// Maps the loaded scene name to a short hint. A name with no case gives the empty string, so
	/// both hint labels draw nothing.
	/// </summary>
	string GetHintText()
	{
		string tempStr = string.Empty;
		
		switch(Application.loadedLevelName)
		{
			case "Tutorial":
				tempStr = "Learn the Way";
				break;
			case "FirstSteps":
				tempStr = "Watch your Step!";
				break;
			case "Rats Nest":
				tempStr = "Suprisingly Clean";
				break;
			case "Crasher":
				tempStr = "Box Breakdown";
				break;
			case "Motility":
				tempStr = "An Exercise in Movement";
				break;
			case "Pushover":
				tempStr = "Strength in Marbles";
				break;
			case "Junkyard":
				tempStr = " Hidden in Debris";
				break;
			case "Intransit":
				tempStr = "Move with purpose";
				break;
			case "Crossroads":
				tempStr = "What once was Easy";
				break;
			case "Port Flux":
				tempStr = "Not the Capacitor";
				break;
			case "Sprint":
				tempStr = "Get your second wind";
				break;
			case "MineField":
				tempStr = "Slow and steady";
				break;
			case "Fr0gg3r":
				tempStr = "Splat!";
				break;
			case "Cliffhanger":
				tempStr = "Hug the wall";
				break;
			case "Upward Bound":
				tempStr = "Get High!";
				break;
			case "Lost In Space":
				tempStr = "Resist the Urge to Explore";
				break;
			case "Construction":
				tempStr = "Not Quite Complete";
				break;
			case "The Vessel":
				tempStr = "Abandoned Exploration";
				break;
			case "Mixed Design":
				tempStr = "Brother from another Mother";
				break;
			case "Indurate":
				tempStr = "Resilience";
				break;
			case "Bridge the Gap":
				tempStr = "Moving Objects";
				break;
			case "Stop that Train":
				tempStr = "All Aboard!";
				break;
			case "Pillars Of Change":
				tempStr = "Patience and Open Mind";
				break;
			case "Juggernaught":
				tempStr = "You dont stand a chance";
				break;
		}
		return tempStr;
	}
	
	
	/// <summary>
	/// Moves NormalMarble to StartPosition and plays the spawn particle there. It then points the
	/// camera orbit at the NormalPlayer-tagged object, which it looks up separately, and unfreezes
	/// that object's PlayerControl.
	/// </summary>
	void SpawnPlayer()
	{
		//Normal Player Spawn
		NormalMarble.transform.position = StartPosition;
		Instantiate(spawnParticle, StartPosition, Quaternion.identity);
						
		GameObject.FindWithTag("MainCamera").GetComponent<ZLMouseOrbit2>().playerTarget = GameObject.FindWithTag("NormalPlayer").transform;
		
		GameObject.FindWithTag("NormalPlayer").GetComponent<PlayerControl>().UnfreezePlayer();
	}
	
	/// <summary>
	/// Returns playStarted as it is: false while the start screen shows, true after PLAY.
	/// </summary>
	public bool WaitingToStart()
	{
		if(playStarted)
		{
			return true;
		}else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Scales a rectangle from the 800x480 layout to the current screen, using the ratio on each
	/// axis on its own, so the aspect ratio is not kept. On an 800x480 screen it is returned as is.
	/// On a 1600x960 screen, (600,360,150,100) becomes x 600/800*1600 = 1200, y 360/480*960 = 720,
	/// width 300 and height 200.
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
				// A zero coordinate would scale to zero anyway; the else branch only sets it
				// explicitly.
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
