using UnityEngine;

/// <summary>
/// On-screen touch stick. Its position is the offset of a touch inside the area from the area's
/// centre over half the area's size, so each axis runs from -1 to 1; zero when no touch is inside.
/// </summary>
public class MDJoystick : MonoBehaviour {
	
	// In touch coordinates: y counts from the bottom of the screen.
	public Rect area;
	public Texture2D image;
	public Vector2 position;
	
	void Update(){
		position = Vector2.zero;
		foreach(Touch touch in Input.touches){
			if(area.Contains(touch.position)){
				position.x = (touch.position.x - (area.x + area.width/2)) / (area.width/2);
				position.y = (touch.position.y - (area.y + area.height/2)) / (area.height/2);
			}
		}
	}
	
	void OnGUI(){
		// GUI y counts from the top, so the area is flipped to draw.
		GUI.DrawTexture(new Rect(area.x, Screen.height - area.y - area.height, area.width, area.height), image);
	}
}
