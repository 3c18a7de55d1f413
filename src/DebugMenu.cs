/*
 * Draws a debug screen of buttons, each loading one named scene through Application.LoadLevel. The
 * buttons are rebuilt on every OnGUI pass, and a click acts in the pass that reports it.
 */
using UnityEngine;

public class DebugMenu : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnGUI()
	{
		// Positions here are raw pixels and are not scaled to the screen size. The title starts 50
		// pixels left of the horizontal centre.
		GUI.Label(new Rect(Screen.width/2 - 50, 20f, 200f, 50f), "DEBUG MENU");
		
		// Buttons are 50-pixel squares on a 75-pixel grid. Rows sit at y 50, 125, 200 and 275,
		// each holding the buttons whose labels share a prefix.
		if(GUI.Button(new Rect(50f, 50f, 50f, 50f), "M-1"))
		{
			Application.LoadLevel("MenuTest");
		}
		
		if(GUI.Button(new Rect(125f, 50f, 50f, 50f), "Tut"))
		{
			Application.LoadLevel("Tutorial");
		}
		
		if(GUI.Button(new Rect(50f, 125f, 50f, 50f), "A-1"))
		{
			Application.LoadLevel("Stage1");
		}
		
		if(GUI.Button(new Rect(125f, 125f, 50f, 50f), "A-2"))
		{
			Application.LoadLevel("Stage2");
		}
		
		if(GUI.Button(new Rect(200f, 125f, 50f, 50f), "A-3"))
		{
			Application.LoadLevel("Stage3");
		}
		
		if(GUI.Button(new Rect(275f, 125f, 50f, 50f), "A-4"))
		{
			Application.LoadLevel("Stage4");
		}
		
		if(GUI.Button(new Rect(350f, 125f, 50f, 50f), "A-5"))
		{
			Application.LoadLevel("Stage5");
		}
	
		if(GUI.Button(new Rect(425f, 125f, 50f, 50f), "A-6"))
		{
			Application.LoadLevel("Stage6");
		}
		
		if(GUI.Button(new Rect(500f, 125f, 50f, 50f), "A-7"))
		{
			Application.LoadLevel("Stage7");
		}
		
		if(GUI.Button(new Rect(50f, 200f, 50f, 50f), "J-1"))
		{
			Application.LoadLevel("Trial1");
		}
		
		if(GUI.Button(new Rect(50f, 275f, 50f, 50f), "E-1"))
		{
			Application.LoadLevel("TestScene1");
		}
		
		if(GUI.Button(new Rect(125f, 275f, 50f, 50f), "E-2"))
		{
			Application.LoadLevel("Course2");
		}
		
		if(GUI.Button(new Rect(200f, 275f, 50f, 50f), "E-3"))
		{
			Application.LoadLevel("Course3");
		}
		
		if(GUI.Button(new Rect(275f, 275f, 50f, 50f), "E-4"))
		{
			Application.LoadLevel("Course4");
		}
	}
}
