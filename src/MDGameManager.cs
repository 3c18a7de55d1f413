/*
 * Runs one level: it counts collectible orbs, plays event sounds through a single AudioSource,
 * switches between joystick and accelerometer input, and draws the in-play HUD, the pause menu and
 * the end-of-level summary with immediate-mode GUI. Start reads the saved SFX volume and control
 * type from the MemoryManager-tagged object. Other scripts then call FoundCoin, Won, Death and the
 * other sound methods as events happen. OnGUI chooses one of three screens from levelFinished and
 * gamePaused. Won sets levelFinished, freezes time and stores the best time and trophies before
 * the summary first draws. Every rectangle is laid out on an 800x480 canvas and scaled to the real
 * screen by FormatRect.
 */
using UnityEngine;

public class MDGameManager : MonoBehaviour {
	
	//SOUNDS//
	public AudioClip KillzoneSound;
	public AudioClip OrbSound;
	public AudioClip BoosterSound;
	public AudioClip TeleporterSound;
	public AudioClip SpawnSound;
	public AudioClip CheckpointSound;
	public AudioClip FinishSound;
	public AudioClip AchievementSound;
	//SOUNDS//
	
	private GameObject finishTrigger;
	public GUISkin guiStyle;
	/// <summary>
	/// totalOrbs is filled once in Start from the number of "Coin"-tagged objects; foundOrbs only
	/// grows, through FoundCoin.
	/// </summary>
	public int totalOrbs;
	public int foundOrbs;
	public Texture2D orbIcon;
	
	//CHECKPOINTS//
	public bool checkpointsActive = true;
	/// <summary>
	/// Every element needs a Checkpoint component, because GetActiveCheckpoint and
	/// DeactivateCheckpoints call GetComponent on each element without a null check.
	/// </summary>
	public Transform[] checkpoints;
	//CHECKPOINTS//
	
	//LEVEL END//
	public bool levelFinished;
	public bool joysticksActive;
	/// <summary>
	/// Child 0 is read as the left stick and child 1 as the right stick; the show, hide and
	/// activate methods toggle exactly these two children.
	/// </summary>
	public Transform joystickControls;
	public Texture2D cameraAidImg;
	private string currentControls = string.Empty;
	/// <summary>
	/// These rectangles are in 800x480 design units and are drawn only after passing through
	/// FormatRect.
	/// </summary>
	private Rect levelStartBoxRect = new Rect(150,45,500,300);
	private Rect returnToMenuBtnRect = new Rect(25,360,220,100);
	private Rect retryBtnRect = new Rect(550,360,220,100);
	private Rect nextBtnRect = new Rect(285,360,220,100);
	
	private Rect trophyCompleteRect = new Rect(255,175,75,75);
	private Rect trophyCollectOrbRect = new Rect(355,175,75,75);
	private Rect trophyCollectOrbTxtRect = new Rect(200,110,400,100);
	private Rect trophyParTimeRect = new Rect(455,175,75,75);
	private Rect trophyParTimeTxtRect = new Rect(200,80,400,100);
	private Rect bestTimeRect = new Rect(320,235,150,100);
	private Rect bestTimeBGRect = new Rect(310,250,175,80);
	private Rect completionTimeRect = new Rect(200,50,400,100);
	
	public Texture2D trophyBlackoutImg;
	public Texture2D trophyCompleteLvlImg;
	public Texture2D trophyCollectOrbImg;
	public Texture2D trophyParTimeImg;
	//LEVEL END//
	
	//PAUSE//
	public bool gamePaused;
	public Texture2D pauseBGImg;
	public Texture2D pauseBtnImgNorm;
	public Texture2D longBtnNorm;
	public Texture2D longBtnActive;
	//PAUSE//
	
	//OPENFEINT//
	private Rect openFeintBtnRect = new Rect(25,25,100,100);
	public Texture2D openfeintBtnImg;
	//OPENFEINT//
	
	//CONTROL TUTORIAL//
	public bool tutorialActive = false;
	//CONTROL TUTORIAL//
	
	//OTHER IMAGES//
	public Texture2D transBgImg;
	//OTHER IMAGES//

	void  Start (){
		// Time.timeScale is global and survives scene loads, so a level reloaded after a pause or
		// a win would otherwise start frozen at 0.
		Time.timeScale = 1;
	    // FindGameObjectsWithTag returns only active objects, so coins that are inactive when the
	    // level starts are not counted.
	    totalOrbs = GameObject.FindGameObjectsWithTag("Coin").Length;
		finishTrigger = GameObject.FindWithTag("Finish");
		// The saved volume is on a 0–100 scale; dividing it as a float turns 75 into 0.75 instead
		// of truncating to 0.
		float sfxVolume = ((float)GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetSFXVolume())/100;
		gameObject.GetComponent<AudioSource>().volume = sfxVolume;
		//toggle controls
		if(GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetControlType() == 0){
			DeactivateJoystickControls();
		}else{
			ActivateJoystickControls();
		}
		//toggle controls
	}
	 	
	void  Update (){
		//keyboard shortcut to toggle controls
		if(Input.GetKeyDown(KeyCode.KeypadEnter)){
			if(joysticksActive){
				DeactivateJoystickControls();
			}else{
				ActivateJoystickControls();
			}
		}
		//keyboard shortcut to toggle controls
	}
	
	void OnGUI (){
		// Button backgrounds and label colours below are changed on this shared skin object, so
		// each section assigns its own backgrounds before drawing buttons.
		GUI.skin = guiStyle;
		// The summary takes precedence over the pause menu, so a win that happens while paused
		// still shows the summary.
		if(levelFinished){
			DrawLevelSummary();
		}else if(gamePaused){
			GUI.DrawTexture(FormatRect(new Rect(0,0,800,480)), pauseBGImg);	
			GUI.Label(FormatRect(new Rect(620,25,100,50)),"PAUSE");
			
			guiStyle.button.normal.background = longBtnNorm;
			guiStyle.button.hover.background = longBtnNorm;
			guiStyle.button.active.background = longBtnActive;
			if(GUI.Button(FormatRect(new Rect(250,75,300,100)),"Retry")){
				// Pausing set timeScale to 0, so it is restored before reloading.
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevelName);
			}
			
			if(GUI.Button(FormatRect(new Rect(250,190,300,100)),"Menu")){
				Time.timeScale = 1;
				Application.LoadLevel("MDMenu");
			}
			
			
			if(joysticksActive){
				currentControls = "JOYSTICK";
			}else{
				currentControls = "ACCELEROMETER";
			}
			// Choosing joysticks here only sets the flag and saves type 1; the stick objects stay
			// hidden until TogglePause resumes and calls ShowJoysticks.
			if(GUI.Button(FormatRect(new Rect(250,310,300,150)),"Change Controls\n" + currentControls)){
				if(joysticksActive){
					DeactivateJoystickControls();
				}else{
					joysticksActive = true;
					GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().SaveControlType(1);
				}
			}
			
			string btnText = string.Empty;
			// A stored camera-aid value of 0 is shown as ON; pressing the button flips between 0
			// and 1.
			if(GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetCamAid() == 0){
				btnText = "ON";
			}else{
				btnText = "OFF";
			}
			// Accelerometer mode offers camera aid and orientation buttons, while joystick mode
			// offers only the jump-type button in that right-hand slot.
			if(!joysticksActive){
				if(GUI.Button(FormatRect(new Rect(560,310,200,100)),"Camera Aid\n" + btnText)){
					if(GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetCamAid() == 0){
						GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().SaveCamAid(1);
					}else{
						GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().SaveCamAid(0);
					}
				}
				
				string orientationText = "Orientation\nFLAT";
				// A stored value of 1 is labelled FACING and anything else FLAT; the button writes
				// 1 only when the value is 0 and writes 0 otherwise.
				if(GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetOrientation() == 1){
					orientationText = "Orientation\nFACING";
				}
				if(GUI.Button(FormatRect(new Rect(40,310,200,100)),orientationText)){
					if(GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetOrientation() == 0){
						GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().SaveOrientation(1);
					}else{
						GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().SaveOrientation(0);
					}
				}
			}else{
				string jumpTypeText = "Jump Type\nBUTTON";
				// The same pattern applies here: 1 means FLICK, and the button switches between 0
				// and 1.
				if(GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetJoyJump() == 1){
					jumpTypeText = "Jump Type\nFLICK";
				}
				if(GUI.Button(FormatRect(new Rect(560,310,200,100)),jumpTypeText)){
					if(GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetJoyJump() == 0){
						GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().SaveJoyJump(1);
					}else{
						GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().SaveJoyJump(0);
					}
				}
			}
			
			guiStyle.button.normal.background = pauseBtnImgNorm;
			guiStyle.button.hover.background = pauseBtnImgNorm;
			guiStyle.button.active.background = pauseBtnImgNorm;
			// The empty-text button uses the pause icon as its background and resumes play.
			if(GUI.Button(FormatRect(new Rect(715,25,50,50)),string.Empty)){
				TogglePause();
			}
		}else{
			GUI.DrawTexture(FormatRect(new Rect(10,10,50,50)),orbIcon);
			GUI.Label(FormatRect(new Rect(60,10,75,50)),"" + foundOrbs + "/" + totalOrbs);
			// The Stopwatch draws its own time display from inside this OnGUI call.
			gameObject.GetComponent<Stopwatch>().OnSWGUI();
			// The pause button and camera-aid overlay appear only after LevelStartScript reports
			// that play has started and no tutorial is showing.
			if(GameObject.FindWithTag("StartCam").GetComponent<LevelStartScript>().playStarted && !tutorialActive){
				// The full-screen camera-aid image is drawn when the GameController object is in
				// accelerometer mode and the saved aid value is 0.
				if(!GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().joysticksActive && GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetCamAid() == 0){
					GUI.DrawTexture(FormatRect(new Rect(0,0,800,480)),cameraAidImg);
				}
				GUI.skin = guiStyle;
				guiStyle.button.normal.background = pauseBtnImgNorm;
				guiStyle.button.hover.background = pauseBtnImgNorm;
				guiStyle.button.active.background = pauseBtnImgNorm;
				if(GUI.Button(FormatRect(new Rect(715,25,50,50)),string.Empty)){
					TogglePause();
				}
			}
		}
	}
	
	void DrawLevelSummary(){
		// The box title is the scene name; the three trophy slots show their image if the trophy
		// is stored as 1 and a blackout image otherwise.
		GUI.Box(FormatRect(levelStartBoxRect),Application.loadedLevelName);
		MemoryManager memManager = GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>();
		//COMPLETE//
		if(memManager.GetTrophyCollected(Application.loadedLevelName,"COMPLETE") == 1){
			GUI.DrawTexture(FormatRect(trophyCompleteRect), trophyCompleteLvlImg);
		}else{
			GUI.DrawTexture(FormatRect(trophyCompleteRect), trophyBlackoutImg);
		}
		//COMPLETE//
		
		//COLLECT ALL ORBS//
		if(memManager.GetTrophyCollected(Application.loadedLevelName,"COLLECT") == 1){
			GUI.DrawTexture(FormatRect(trophyCollectOrbRect), trophyCollectOrbImg);
		}else{
			GUI.DrawTexture(FormatRect(trophyCollectOrbRect), trophyBlackoutImg);
		}
		//COLLECT ALL ORBS//
		
		//PAR TIME//
		if(memManager.GetTrophyCollected(Application.loadedLevelName,"PARTIME") == 1){
			GUI.DrawTexture(FormatRect(trophyParTimeRect), trophyParTimeImg);
		}else{
			GUI.DrawTexture(FormatRect(trophyParTimeRect), trophyBlackoutImg);
		}
		//PAR TIME//
		float parMinutes = memManager.GetParTimeMin(Application.loadedLevelName);
		float parSeconds = memManager.GetParTimeSec(Application.loadedLevelName);
		string parTimeStr = "Par time - " + parMinutes.ToString("f0") + ":" + parSeconds.ToString("f2");
		// Seconds under 10 get a leading zero, so 2 min 7.5 s becomes "2:07.50". Rounding to two
		// places first matches the "f2" output, so 9.996 s prints as "2:10.00" and not "2:010.00".
		if(System.Math.Round(parSeconds, 2) < 10){
			parTimeStr = "Par time - " + parMinutes.ToString("f0") + ":0" + parSeconds.ToString("f2") ;
		}
		
		// A one-unit shadow is made by drawing each text in black, shifted up and left, before
		// drawing the same text in white at the real position.
		guiStyle.label.normal.textColor = Color.black;
		guiStyle.label.hover.textColor = Color.black;
		guiStyle.label.active.textColor = Color.black;
		Rect trophyCollectOrbTxtRectBlack = new Rect(trophyCollectOrbTxtRect.x - 1, trophyCollectOrbTxtRect.y - 1,trophyCollectOrbTxtRect.width,trophyCollectOrbTxtRect.height);
		Rect trophyParTimeTxtRectBlack = new Rect(trophyParTimeTxtRect.x - 1, trophyParTimeTxtRect.y - 1, trophyParTimeTxtRect.width, trophyParTimeTxtRect.height);
		
		GUI.Label(FormatRect(trophyCollectOrbTxtRectBlack), "Orbs Collected - " + foundOrbs.ToString() + "/" + totalOrbs.ToString());
		GUI.Label(FormatRect(trophyParTimeTxtRectBlack),parTimeStr);
		//COMPLTETION TIME//
		float compMinutes = gameObject.GetComponent<Stopwatch>().minutes;
		float compSeconds = gameObject.GetComponent<Stopwatch>().seconds;
		Rect completionTimeRectBlack = new Rect(completionTimeRect.x - 1, completionTimeRect.y - 1, completionTimeRect.width, completionTimeRect.height);
		// The run time is read from the Stopwatch that Won stopped, so it stays the same across
		// summary redraws.
		string finishTime = "Completion Time - " + compMinutes.ToString("f0") + ":" + compSeconds.ToString("f2");
		if(System.Math.Round(compSeconds, 2) < 10){
			finishTime = "Completion Time - " + compMinutes.ToString("f0") + ":0" + compSeconds.ToString("f2");
		}
		GUI.Label(FormatRect(completionTimeRectBlack),finishTime);
		//COMPLTETION TIME//
		
		guiStyle.label.normal.textColor = Color.white;
		guiStyle.label.hover.textColor = Color.white;
		guiStyle.label.active.textColor = Color.white;
		GUI.Label(FormatRect(trophyCollectOrbTxtRect), "Orbs Collected - " + foundOrbs.ToString() + "/" + totalOrbs.ToString());
		GUI.Label(FormatRect(trophyParTimeTxtRect),parTimeStr);
		GUI.Label(FormatRect(completionTimeRect),finishTime);
		
		//BEST TIME//
		GUI.DrawTexture(FormatRect(bestTimeBGRect), transBgImg);
		float bestMinutes = memManager.GetBestTimeMin(Application.loadedLevelName);
		float bestSeconds = memManager.GetBestTimSec(Application.loadedLevelName);
		string bestTimeStr = "Best Time\n" + bestMinutes.ToString("f0") + ":" + bestSeconds.ToString("f2");
		if(System.Math.Round(bestSeconds, 2) < 10){
			bestTimeStr = "Best Time\n" + bestMinutes.ToString("f0") + ":0" + bestSeconds.ToString("f2");
		}
		guiStyle.label.normal.textColor = Color.black;
		guiStyle.label.hover.textColor = Color.black;
		guiStyle.label.active.textColor = Color.black;
		Rect bestTimeRectBlack = new Rect(bestTimeRect.x - 1, bestTimeRect.y - 1, bestTimeRect.width, bestTimeRect.height);
		GUI.Label(FormatRect(bestTimeRectBlack), bestTimeStr);
		
		guiStyle.label.normal.textColor = Color.yellow;
		guiStyle.label.hover.textColor = Color.yellow;
		guiStyle.label.active.textColor = Color.yellow;
		GUI.Label(FormatRect(bestTimeRect), bestTimeStr);
		//BEST TIME//
		
		guiStyle.button.normal.textColor = Color.white;
		guiStyle.button.normal.background = longBtnNorm;
		guiStyle.button.hover.background = longBtnNorm;
		guiStyle.button.active.background = longBtnActive;
		if(GUI.Button(FormatRect(returnToMenuBtnRect),"BACK TO MENU")){
			Application.LoadLevel("MDMenu");
		}
		
		if(GUI.Button(FormatRect(retryBtnRect),"RETRY")){
			// Retry reloads by build index, while the pause menu's Retry reloads by scene name.
			Application.LoadLevel(Application.loadedLevel);
		}
		// No NEXT LEVEL button is drawn on the scene named "Juggernaught"; on every other scene it
		// loads the next build index.
		if(Application.loadedLevelName != "Juggernaught"){
			if(GUI.Button(FormatRect(nextBtnRect),"NEXT LEVEL")){
				Application.LoadLevel(Application.loadedLevel + 1);
			}
		}
		guiStyle.button.normal.background = openfeintBtnImg;
		guiStyle.button.hover.background = openfeintBtnImg;
		guiStyle.button.active.background = openfeintBtnImg;
		// The button opens a dashboard through the OpenFeintManager on the "Openfeint"-tagged
		// object and passes it the current scene name.
		if(GUI.Button(FormatRect(openFeintBtnRect),openfeintBtnImg)){
			GameObject.FindWithTag("Openfeint").GetComponent<OpenFeintManager>().LaunchOFDashboardWithLdr(Application.loadedLevelName);
		}
	}
	
	/// <summary>
	/// Scales each axis separately from the 800x480 canvas to the screen. For example, on a
	/// 1600x960 screen, (250,75,300,100) becomes (500,150,600,200). A zero x or y stays 0, which
	/// matches what scaling would give.
	/// </summary>
	Rect FormatRect(Rect inputRect){
		Rect fixedResRect = new Rect(0, 0, 800, 480);
		Rect currentResRect = new Rect(0, 0, Screen.width, Screen.height); 
		
		Rect outputRect = new Rect(0,0,0,0);

		// Both rectangles start at the origin, so this compares only the screen size with 800x480;
		// an exact match returns the input unchanged.
		if (fixedResRect != currentResRect) {
		 	if(inputRect.x != 0){
				outputRect.x = (inputRect.x / fixedResRect.width * currentResRect.width);
			}else{
				outputRect.x = 0;
			}
			if(inputRect.y != 0){
				outputRect.y = (inputRect.y / fixedResRect.height * currentResRect.height);
			}else{
				outputRect.y = 0;
			}
			outputRect.width = (inputRect.width / fixedResRect.width * currentResRect.width);
			outputRect.height = (inputRect.height / fixedResRect.height * currentResRect.height);
		}else{
			outputRect = inputRect;
		}
		 return outputRect;
	}
	
	/// <summary>
	/// A timeScale of 0 freezes time-scaled movement and the stopwatch while the menu is up. The
	/// stick objects are hidden or restored only in joystick mode, and the saved control type is
	/// left alone.
	/// </summary>
	public void TogglePause(){
		if(gamePaused){
			gamePaused = false;
			Time.timeScale = 1;
			if(joysticksActive){
				ShowJoysticks();
			}
		}else{
			gamePaused = true;
			Time.timeScale = 0;
			if(joysticksActive){
				HideJoysticks();
			}
		}
	}
	
	/// <summary>
	/// Returns the first checkpoint in array order whose checkpointActive is true, or null when
	/// none is active or the array is empty.
	/// </summary>
	public Transform GetActiveCheckpoint(){
		for(int i = 0; i < checkpoints.Length; i++){
			if(checkpoints[i].GetComponent<Checkpoint>().checkpointActive){
				return checkpoints[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Clears every checkpoint through its own DeactivateCheckpoint.
	/// </summary>
	public void DeactivateCheckpoints(){
		for(int i = 0; i < checkpoints.Length; i++){
			checkpoints[i].GetComponent<Checkpoint>().DeactivateCheckpoint();
		}
	}
	
	//Joysticks//
	public void ActivateJoystickControls(){
		// Unlike ShowJoysticks, this also sets the mode flag and saves control type 1 to disk
		// straight away.
		joystickControls.GetChild(0).gameObject.active = true;
		joystickControls.GetChild(1).gameObject.active = true;
		joysticksActive = true;
		GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().SaveControlType(1);
		PlayerPrefs.Save();
	}
	
	public void DeactivateJoystickControls(){
		joystickControls.GetChild(0).gameObject.active = false;
		joystickControls.GetChild(1).gameObject.active = false;
		joysticksActive = false;
		GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().SaveControlType(0);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Changes only visibility and leaves joysticksActive and the saved control type as they are;
	/// pause and Won use it.
	/// </summary>
	public void HideJoysticks(){
		joystickControls.GetChild(0).gameObject.active = false;
		joystickControls.GetChild(1).gameObject.active = false;
	}
	
	public void ShowJoysticks(){
		joystickControls.GetChild(0).gameObject.active = true;
		joystickControls.GetChild(1).gameObject.active = true;
	}
	
	/// <summary>
	/// Reads the MDJoystick position on child 0 as a Vector2.
	/// </summary>
	public Vector2 GetLeftJoystickPosition(){
		return new Vector2(joystickControls.GetChild(0).GetComponent<MDJoystick>().position.x,joystickControls.GetChild(0).GetComponent<MDJoystick>().position.y);
	}
	
	public Vector2 GetRightJoystickPosition(){
		return new Vector2(joystickControls.GetChild(1).GetComponent<MDJoystick>().position.x,joystickControls.GetChild(1).GetComponent<MDJoystick>().position.y);
	}
	//Joysticks//
	
	//SOUND EFFECTS//
	public void FoundCoin(){
		// Every sound method shares this one AudioSource, so setting a new clip and calling Play
		// cuts off any sound that is still playing.
		audio.clip = OrbSound;
		audio.Play();

		//check for win
		foundOrbs++;
		// Because the test is >=, the Door's FindAllCoin flag is set on the last orb and set again
		// on any later call.
		if(foundOrbs >= totalOrbs){
			finishTrigger.GetComponent<Door>().FindAllCoin = true;
		}
	}
	
	public void SpeedBooster(){
		audio.clip = BoosterSound;
		audio.Play();
	}
	
	public void JumpBooster(){
		audio.clip = BoosterSound;
		audio.Play();
	}
	
	public void Teleporter(){
		audio.clip = TeleporterSound;
		audio.Play();
	}
	
	public void Checkpoint(){
		audio.clip = CheckpointSound;
		audio.Play();
	}
	
	public void Acheivement(){
		audio.clip = AchievementSound;
		audio.Play();
	}
	
	
	public void Won(){
		//Pause Game//
		audio.clip = FinishSound;
		audio.Play();
		// Freezing time and setting levelFinished switches OnGUI to the summary on its next pass.
		Time.timeScale = 0;
		levelFinished = true;
		HideJoysticks();
		// The stopwatch is stopped before its minutes and seconds are read, so the saved time
		// matches the time the summary shows.
		gameObject.GetComponent<Stopwatch>().StopStopwatch();
		//TIMING//
		float minutes = gameObject.GetComponent<Stopwatch>().minutes;
		float seconds = gameObject.GetComponent<Stopwatch>().seconds;
		MemoryManager memManager = GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>();
		// This run's time is passed to MemoryManager.SaveBestTime, and the summary later reads the
		// stored best time back.
		memManager.SaveBestTime(Application.loadedLevelName,minutes,seconds);
		//TIMING//
		
		//TROPHIES//
		if(memManager.GetTrophyCollected(Application.loadedLevelName, "COMPLETE") == 0){
			memManager.UnlockTrophy(Application.loadedLevelName,"COMPLETE");
		}
		
		//COLLECT ALL ORBS//
		if(foundOrbs == totalOrbs){
			if(memManager.GetTrophyCollected(Application.loadedLevelName, "COLLECT") == 0){
				memManager.UnlockTrophy(Application.loadedLevelName,"COLLECT");
			}
		}
		//COLLECT ALL ORBS//
		//PAR TIME//
		if(minutes < memManager.GetParTimeMin(Application.loadedLevelName)){
			memManager.UnlockTrophy(Application.loadedLevelName,"PARTIME");
		}else if(minutes == memManager.GetParTimeMin(Application.loadedLevelName)){
			if(seconds < memManager.GetParTimeSec(Application.loadedLevelName)){
				memManager.UnlockTrophy(Application.loadedLevelName,"PARTIME");
			}
		}
		//PAR TIME//
		//TROPHIES//
		
		GetAchievementUnlocked();
		
		// Writes all the saved preference and progress changes to disk at once.
		PlayerPrefs.Save();
	}
	
	void GetAchievementUnlocked(){
		GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().CheckAcievements();
	}
	
	public void Death(){
		audio.clip = KillzoneSound;
		audio.Play();
	}
	
	public void Spawn(){
		audio.clip = SpawnSound;
		audio.Play();
	}
	//SOUND EFFECTS//
}
