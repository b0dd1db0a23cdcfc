/*
 * Builds the end screen. Start takes the banked treasury total as the score. OnGUI draws a
 * centered score form and a back button in the bottom-right corner. Sending posts the name and
 * score to the high-score page, then opens the score table in a browser and returns to the main
 * menu.
 */
using UnityEngine;
using System.Collections;

public class EndGUI : MonoBehaviour
{
    public GUISkin Skin;
    private Inventory InventoryScript;
    private float FormWindowWidth = 500;
    private float FormWindowHeight = 190;

    private float BackWindowWidth = 400;
    private float BackWindowHeight = 85;

    private float ButtonOffset = 10;
    private float ButtonHeight = 60;

    private Rect FormRect = new Rect();
    private Rect BackWindowRect = new Rect();

    private int Score;

    private string Name = string.Empty;
    private string Highscorepage = "http://www.game-scores.example/LD/LD29/Highscore.php";

    private void Start()
    {
        FormRect = new Rect((Screen.width - FormWindowWidth) / 2, (Screen.height - FormWindowHeight) / 2, FormWindowWidth, FormWindowHeight);
        BackWindowRect = new Rect(Screen.width - ButtonOffset - BackWindowWidth, Screen.height - ButtonOffset - BackWindowHeight, BackWindowWidth, BackWindowHeight);

        // The score is read from the static Inventory.Treasury. The Inventory object outlives
        // scene loads through DontDestroyOnLoad; if it or its component is absent, the score is 0.
        GameObject InvObj = GameObject.Find("Inventory");
        if (InvObj != null)
        {
            InventoryScript = InvObj.GetComponent<Inventory>();
            if (InventoryScript != null)
            {
                Score = Inventory.Treasury;
            }
            else
            {
                Score = 0;
            }
        }
        else
        {
            Score = 0;
        }
        Name = string.Empty;
    }

    private void OnGUI()
    {
        GUI.skin = Skin;
        // GUI.Window returns the rect to use on the next frame, so each rect is written back.
        FormRect = GUI.Window(10, FormRect, FormWindow, string.Empty);
        BackWindowRect = GUI.Window(11, BackWindowRect, BackWindow, string.Empty);
    }

    private void FormWindow(int WindowId)
    {
        GUILayout.Label("You have a treasury full of coins:");
        GUILayout.Label(Score + " Coins");
        Name = GUILayout.TextField(Name);
        if (GUILayout.Button("Send Score", GUILayout.Height(ButtonHeight)))
        {
            // Each click builds a new form and starts a separate request coroutine.
            WWWForm Form = new WWWForm();
            Form.AddField("Name", Name);
            Form.AddField("Score", Score);

            WWW Connection = new WWW(Highscorepage, Form);

            StartCoroutine(HighscoreCoroutine(Connection));
        }
    }

    private IEnumerator HighscoreCoroutine(WWW Connection)
    {
        // Waits until the request completes. The response is not inspected, so the table opens and
        // the menu loads whether or not the post succeeded.
        yield return Connection;

        bool Web = false;

        if (Web)
        {
            Application.ExternalEval("window.open('http://www.game-scores.example/LD/LD29/HighscoreTable.php','_blank')");
        }
        else
        {
            Application.OpenURL("http://www.game-scores.example/LD/LD29/HighscoreTable.php");
        }

        Application.LoadLevel("MainMenuScene");
    }

    private void BackWindow(int WindowId)
    {
        if (GUILayout.Button("Back to Main Menu", GUILayout.Height(ButtonHeight)))
        {
            Application.LoadLevel("MainMenuScene");
        }
    }
}
