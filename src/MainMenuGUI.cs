/*
 * Draws a main menu window whose buttons load the game start scene or quit the application.
 */
using UnityEngine;

public class MainMenuGUI : MonoBehaviour 
{
	//Will set all parameters
	
	public GUISkin Skin;
	public float MainMenuWidth = 400;
	public float MainMenuHeight = 200;
	public float OffsetfromRight = 20;
	private Rect MainMenuWindowRect = new Rect();
	public float ButtonHeight = 60;
	
	void Start () 
	{
		// Puts the window against the right edge, inset by OffsetfromRight, and centres it
		// vertically; e.g. a 1920 by 1080 screen gives x 1500, y 440.
		MainMenuWindowRect = new Rect(Screen.width-OffsetfromRight-MainMenuWidth, (Screen.height-MainMenuHeight)/2,MainMenuWidth,MainMenuHeight);
	}

	void OnGUI () 
	{
		GUI.skin = Skin;
		
		MainMenuWindowRect = GUI.Window(0, MainMenuWindowRect, MainMenuWindow,"");
	}
	void MainMenuWindow (int WindowId)
	{
		
		if(GUILayout.Button("Play",GUILayout.Height(ButtonHeight))) 
		{
			Application.LoadLevel("GameStartScene");
		}
		if(GUILayout.Button("Quit",GUILayout.Height(ButtonHeight))) 
		{
			Application.Quit();
		}
	}
}
