using UnityEngine;

/// <summary>
/// Saved settings and progress, kept in PlayerPrefs. An unsaved setting reads 0.
/// </summary>
public class MemoryManager : MonoBehaviour {
	
	//PAR TIMES//
	public string[] parLevels = {"Tutorial", "FirstSteps", "Rats Nest", "Crasher", "Motility", "Pushover",
		"Junkyard", "Intransit", "Crossroads", "Port Flux", "Sprint", "MineField", "Fr0gg3r", "Cliffhanger",
		"Upward Bound", "Lost In Space", "Construction", "The Vessel", "Mixed Design", "Indurate",
		"Bridge the Gap", "Stop that Train", "Pillars Of Change", "Juggernaught"};
	public float[] parTimeMin = {0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 0, 1, 1, 1, 2, 2, 1, 2, 2, 2, 2, 2, 2, 3};
	public float[] parTimeSec = {45, 50, 10, 20, 15, 30, 40, 25, 50, 35, 55, 45, 30, 50, 0, 10, 55, 20, 30, 15, 40, 45, 50, 0};
	//PAR TIMES//
	
	private string[] trophyKinds = {"COMPLETE", "COLLECT", "PARTIME"};
	
	//SETTINGS//
	// 0 tilt, 1 joystick.
	public int GetControlType(){ return PlayerPrefs.GetInt("ControlType"); }
	public void SaveControlType(int type){ PlayerPrefs.SetInt("ControlType", type); }
	// 0 means on.
	public int GetCamAid(){ return PlayerPrefs.GetInt("CamAid"); }
	public void SaveCamAid(int aid){ PlayerPrefs.SetInt("CamAid", aid); }
	// 0 FLAT, 1 FACING.
	public int GetOrientation(){ return PlayerPrefs.GetInt("Orientation"); }
	public void SaveOrientation(int orientation){ PlayerPrefs.SetInt("Orientation", orientation); }
	// 0 BUTTON, 1 FLICK.
	public int GetJoyJump(){ return PlayerPrefs.GetInt("JoyJump"); }
	public void SaveJoyJump(int jumpType){ PlayerPrefs.SetInt("JoyJump", jumpType); }
	// 0 to 100.
	public int GetSFXVolume(){ return PlayerPrefs.GetInt("SFXVolume", 100); }
	public int GetMarbleSkinID(){ return PlayerPrefs.GetInt("MarbleSkinID"); }
	//SETTINGS//
	
	//TROPHIES//
	// 1 means earned.
	public int GetTrophyCollected(string level, string kind){ return PlayerPrefs.GetInt(level + "_" + kind); }
	public void UnlockTrophy(string level, string kind){ PlayerPrefs.SetInt(level + "_" + kind, 1); }
	//TROPHIES//
	
	//TIMES//
	// A level not in the par table reads 0.
	public float GetParTimeMin(string level){
		int i = System.Array.IndexOf(parLevels, level);
		return i < 0 ? 0 : parTimeMin[i];
	}
	
	public float GetParTimeSec(string level){
		int i = System.Array.IndexOf(parLevels, level);
		return i < 0 ? 0 : parTimeSec[i];
	}
	
	public float GetBestTimeMin(string level){ return PlayerPrefs.GetFloat(level + "_BestMin"); }
	public float GetBestTimSec(string level){ return PlayerPrefs.GetFloat(level + "_BestSec"); }
	
	/// <summary>
	/// Keeps the time only when none is saved yet or it is shorter than the saved one.
	/// </summary>
	public void SaveBestTime(string level, float min, float sec){
		if(!PlayerPrefs.HasKey(level + "_BestMin") || min < GetBestTimeMin(level) ||
			(min == GetBestTimeMin(level) && sec < GetBestTimSec(level))){
			PlayerPrefs.SetFloat(level + "_BestMin", min);
			PlayerPrefs.SetFloat(level + "_BestSec", sec);
		}
	}
	//TIMES//
	
	/// <summary>
	/// One achievement for each trophy kind, earned once that trophy is held on every level of the
	/// par table. Each is saved once, and its sound plays when it is newly earned.
	/// </summary>
	public void CheckAcievements(){
		foreach(string kind in trophyKinds){
			bool earned = true;
			foreach(string level in parLevels){
				if(GetTrophyCollected(level, kind) != 1){
					earned = false;
				}
			}
			if(earned && PlayerPrefs.GetInt("Achievement_" + kind) == 0){
				PlayerPrefs.SetInt("Achievement_" + kind, 1);
				GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().Acheivement();
			}
		}
	}
}
