/*
 * Shows a centred window whose sliders write world width and height straight into a GameStartData
 * component on another object, then loads the game scene or returns to the main menu.
 */
using UnityEngine;

public class GameStartGUI : MonoBehaviour 
{
	public GameObject GameStartDataGO;
	private GameStartData StartData;
	
	public GUISkin Skin;
	public float GameDataWindowWidth = 400;
	public float GameDataWindowHeight = 250;
	private Rect GameDataWindowRect = new Rect();
	public float ButtonHeight = 60;
	
	void Start () 
	{
		GameDataWindowRect = new Rect ((Screen.width-GameDataWindowWidth)/2, (Screen.height-GameDataWindowHeight)/2, GameDataWindowWidth, GameDataWindowHeight);
		// The window reads StartData every GUI pass, so this lookup has to succeed first.
		StartData = GameStartDataGO.GetComponent<GameStartData>();
	}
	
	void OnGUI () 
	{
		GUI.skin = Skin;
		
		GameDataWindowRect = GUI.Window (0, GameDataWindowRect, GameDataWindow,"");
	
	}
	void GameDataWindow (int WindowId)
	{
		GUILayout.Label ("Set the size of your world:");
		GUILayout.Label("Width: " + StartData.WorldWidth);
		// The cast truncates the slider's float, so values run from 12 to 64.
		StartData.WorldWidth = (int) GUILayout.HorizontalSlider (StartData.WorldWidth, 12, 64);
		GUILayout.Label ("Height: " + StartData.WorldHeight);
		StartData.WorldHeight = (int) GUILayout.HorizontalSlider (StartData.WorldHeight, 12, 64);	
		
		
		if (GUILayout.Button ("Start Game", GUILayout.Height(ButtonHeight)))
		{
			Application.LoadLevel("GameScene");
		}
		if (GUILayout.Button ("Back to Main Menu"))
		{
			Application.LoadLevel("MainMenuScene");
		}
	}
}
