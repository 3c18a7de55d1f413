using UnityEngine;

public class OpenFeintManager : MonoBehaviour {
	
	// Each level's leaderboard id stands at the same index as the level's scene name.
	public string[] levelNames;
	public string[] leaderboardIds;
	
	/// <summary>
	/// Opens the OpenFeint dashboard on the leaderboard of the given level.
	/// </summary>
	public void LaunchOFDashboardWithLdr(string levelName){
		for(int i = 0; i < levelNames.Length; i++){
			if(levelNames[i] == levelName){
				OpenFeint.Dashboard.ShowLeaderboard(leaderboardIds[i]);
			}
		}
	}
}
