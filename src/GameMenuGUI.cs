/*
 * Escape toggles a centered menu with buttons to start a new game, go to the main menu, quit or
 * continue; each toggle also closes the treasury and workshop windows.
 */
using UnityEngine;

public class GameMenuGUI : MonoBehaviour
{
    private bool ShowMenu;

    public GUISkin Skin;
    public float GameMenuWindowWidth = 400;
    public float GameMenuWindowHeight = 280;
    public float ButtonHeight = 60;

    private Rect GameMenuWindowRect = new Rect();

    private void Start()
    {
        GameMenuWindowRect = new Rect((Screen.width - GameMenuWindowWidth) / 2, (Screen.height - GameMenuWindowHeight) / 2, GameMenuWindowWidth, GameMenuWindowHeight);
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ShowMenu = !ShowMenu;
            // Clearing these Hud flags stops those windows from drawing alongside this menu;
            // RoomTrigger sets a flag again only on a new trigger entry.
            Hud.ShowTreasury = false;
            Hud.ShowWorkshop = false;
        }
    }

    private void OnGUI()
    {
        GUI.skin = Skin;
        
        if(ShowMenu)
        {
            GameMenuWindowRect = GUI.Window(0, GameMenuWindowRect, GameMenuWindow, string.Empty);
        }
    }

    private void GameMenuWindow(int WindowId)
    {
        if (GUILayout.Button("Start New Game", GUILayout.Height(ButtonHeight)))
        {
            Application.LoadLevel("GameStartScene");
        }

        if (GUILayout.Button("Back to Main Menu", GUILayout.Height(ButtonHeight)))
        {
            Application.LoadLevel("MainMenuScene");
        }

        if (GUILayout.Button("Quit", GUILayout.Height(ButtonHeight)))
        {
            Application.Quit();
        }

        if (GUILayout.Button("Continue Game", GUILayout.Height(ButtonHeight)))
        {
            // Nothing here changes time or gameplay; continuing only hides the window.
            ShowMenu = false;
        }
    }
}
