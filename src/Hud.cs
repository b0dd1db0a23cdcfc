/*
 * Draws the in-game interface: a resource bar on every frame, plus treasury and workshop windows
 * while their static flags are on. The workshop turns resources into a timed job, tracked by
 * CurrentBuildMode and RemainingBuildTime. FixedUpdate counts the timer down; when it ends, it
 * pays out money or a pick axe, stops the workshop animation and plays sound 5. The treasury
 * window moves money into the banked Treasury total, which the end screen reports as the score.
 */
using UnityEngine;

public class Hud : MonoBehaviour {
    /// <summary>
    /// These flags are static so RoomTrigger and GameMenuGUI can open and close the windows without
    /// holding a reference.
    /// </summary>
    public static bool ShowTreasury = false;
    public static bool ShowWorkshop = false;

    private Rect InfoWindowRect;
    private Rect TreasuryWindowRect;
    private Rect WorkshopWindowRect;

    private BuildMode CurrentBuildMode;

    /// <summary>
    /// Seconds left on the current job; it is read only while the mode is not Idle.
    /// </summary>
    private float RemainingBuildTime = 0;

    public GameObject Workshop;
    private Animator WorkshopAnimator;

    public GUISkin Skin;

    private float InfoWidth = 600;
    private float InfoHeight = 50;

    private float TreasuryWindowWidth = 400;
    private float TreasuryWindowHeight = 200;

    private float WorkshopWindowWidth = 500;
    private float WorkshopWindowHeight = 200;

    /// <summary>
    /// The slider value is kept between frames and reset to 1 after each deposit.
    /// </summary>
    private int MoneyForTreasury = 1;

    private void Start()
    {
        InfoWindowRect = new Rect((Screen.width - InfoWidth) / 2, 5, InfoWidth, InfoHeight);
        TreasuryWindowRect = new Rect((Screen.width - TreasuryWindowWidth) / 2, (Screen.height - TreasuryWindowHeight) / 2, TreasuryWindowWidth, TreasuryWindowHeight);
        WorkshopWindowRect = new Rect((Screen.width - WorkshopWindowWidth) / 2, (Screen.height - WorkshopWindowHeight) / 2, WorkshopWindowWidth, WorkshopWindowHeight);
        ShowTreasury = false;
        ShowWorkshop = false;

        CurrentBuildMode = BuildMode.Idle;

        WorkshopAnimator = Workshop.GetComponent<Animator>();
    }

    private void FixedUpdate()
    {
        // Counts down in fixed steps; for example, a 20 s mint with a 0.02 s step finishes after
        // 1000 steps.
        if (CurrentBuildMode != BuildMode.Idle)
        {
            RemainingBuildTime -= Time.fixedDeltaTime;

            if (RemainingBuildTime <= 0)
            {
                // Minting pays 10 money; any other non-idle mode is the pick-axe job.
                if (CurrentBuildMode == BuildMode.Money)
                {
                    Inventory.Money+=10;
                }
                else
                {
                    Inventory.PickAxe++;
                }
                WorkshopAnimator.SetBool("Working", false);
                CurrentBuildMode = BuildMode.Idle;
                AudioManager.PlaySound(5);
            }
        }
    }

    private void OnGUI()
    {
        GUI.skin = Skin;

        InfoWindowRect = GUI.Window(10, InfoWindowRect, InfoWindow, string.Empty);

        if (ShowTreasury)
        {
            TreasuryWindowRect = GUI.Window(11, TreasuryWindowRect, TreasuryWindow, string.Empty);
        }

        if (ShowWorkshop)
        {
            WorkshopWindowRect = GUI.Window(11, WorkshopWindowRect, WorkshopWindow, string.Empty);
        }
    }

    private void InfoWindow(int WindowId)
    {
        GUILayout.BeginHorizontal();
        GUILayout.Label("Coal:");
        GUILayout.Label(Inventory.Coal.ToString());
        GUILayout.Label("Iron:");
        GUILayout.Label(Inventory.Iron.ToString());
        GUILayout.Label("Gold:");
        GUILayout.Label(Inventory.Gold.ToString());
        GUILayout.Label("Money:");
        GUILayout.Label(Inventory.Money.ToString());
        GUILayout.Label("Treasury:");
        GUILayout.Label(Inventory.Treasury.ToString());
        GUILayout.Label("Pick Axe:");
        GUILayout.Label(Inventory.PickAxe.ToString());
        GUILayout.EndHorizontal();
    }

    private void TreasuryWindow(int WindowId)
    {
        // With no money the slider is skipped, since its range of 1 to Money would be empty.
        if (Inventory.Money > 0)
        {
            GUILayout.Label("How much money do you want to secure in the treasury boxes?");
            // The float slider value is truncated to an int; with Money 7, dragging to 6.8 gives
            // 6.
            MoneyForTreasury = (int)GUILayout.HorizontalSlider(MoneyForTreasury, 1f, Inventory.Money);

            if (GUILayout.Button(MoneyForTreasury.ToString(), GUILayout.Height(100)))
            {
                // Money and Treasury change by the same amount, so their sum stays the same.
                Inventory.Money -= MoneyForTreasury;
                Inventory.Treasury += MoneyForTreasury;

                MoneyForTreasury = 1;
            }
        }
        else
        {
            GUILayout.Label("You have no money to put in the treasury!");
        }

        // The end scene reads only Treasury as the score; money not deposited does not count.
        if (GUILayout.Button("Finish Game", GUILayout.Height(100)))
        {
            Application.LoadLevel("EndScene");
        }
    }

    private void WorkshopWindow (int WindowId)
    {
        if (CurrentBuildMode == BuildMode.Idle)
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Minting", GUILayout.Height(100)))
            {
                // Costs are checked and paid when the job starts; the reward arrives when
                // FixedUpdate's timer reaches zero.
                if (Inventory.Coal > 0 && Inventory.Gold > 0)
                {
                    CurrentBuildMode = BuildMode.Money;
                    RemainingBuildTime = 20f;

                    WorkshopAnimator.SetBool("Working", true);

                    Inventory.Coal -= 1;
                    Inventory.Gold -= 1;
                }
            }

            if (GUILayout.Button("Crafting Pick Axe", GUILayout.Height(100)))
            {
                // Coal > 2 and Iron > 1 mean at least 3 coal and 2 iron, exactly the amounts taken
                // below.
                if (Inventory.Coal > 2 && Inventory.Iron > 1)
                {
                    CurrentBuildMode = BuildMode.PickAxe;
                    RemainingBuildTime = 40f;

                    WorkshopAnimator.SetBool("Working", true);

                    Inventory.Coal -= 3;
                    Inventory.Iron -= 2;
                }
            }
            GUILayout.EndHorizontal();
            GUILayout.Label("Cost for minting: 1xCoal + 1xGold");
            GUILayout.Label("Cost for crafting: 3xCoal + 2xIron");
        }
        else if (CurrentBuildMode == BuildMode.Money)
        {
            GUILayout.Label("You are minting coins.");
            // The time is truncated to whole seconds, so 12.7 shows as 12.
            GUILayout.Label("Remaining Time: " + ((int)RemainingBuildTime).ToString() + " sec");
        }
        else
        {
            GUILayout.Label("You are crafting a pick axe.");
            GUILayout.Label("Remaining Time: " + ((int)RemainingBuildTime).ToString() + " sec");
        }
    }
}
