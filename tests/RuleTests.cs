/*
 * Checks the edge cases under the job tests, each from a fresh scene or world driven by Play's
 * commands. It reads the placed objects, the animator flags, the rigidbody velocity and the static
 * Inventory and Hud values. The private pick axe wear is read through reflection.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests
{
    [Fact]
    public void GameStartDataWithoutItsComponentSendsTheGameBackToTheMainMenu()
    {
        // A GameStartData object without its component, kept across loads, sends GameScene back to
        // the main menu. Destroying it afterwards keeps it out of later tests.
        GameObject Data = new GameObject("GameStartData");
        Object.DontDestroyOnLoad(Data);
        Scene("GameScene");
        Do("wait 0.02");
        Object.Destroy(Data);
        Assert.Equal("MainMenuScene", Application.loadedLevelName);
    }

    [Fact]
    public void DiggingWithoutAPickAxeIsSlowerAndWearsNothing()
    {
        World();
        Inventory.PickAxe = 0;
        // Without a pick axe, the grass still stands at 4.9 s and is gone by 5.1 s, against 3.2 to
        // 3.4 s with one, and no wear is added.
        Do("mouse 400 268", "hold Mouse0", "wait 4.9");
        Assert.True(At("Grass Tile(Clone)", 1, 0));
        Assert.False(Animator("Character").GetBool("PickAxe"));
        Do("wait 0.2", "release Mouse0");
        Assert.False(At("Grass Tile(Clone)", 1, 0));
        Assert.Equal(0f, Wear.GetValue(null));
    }

    [Fact]
    public void HiddenTilesAndBordersAreNotDug()
    {
        foreach (string Prefab in new[] { "Unknown Tile", "Border" })
        {
            World();
            Place(Prefab, 3, -1);
            // Mouse x 464 is 64 pixels, two cells, to the right of the centre: column 3 on the
            // character's row.
            Do("mouse 464 300", "hold Mouse0", "wait 0.2", "release Mouse0");
            Assert.Equal(0, Count("SelectionWorking(Clone)") + Count("Selection(Clone)"));
            Assert.False(Animator("Character").GetBool("Digging"));
        }
    }

    [Fact]
    public void DamageOverlaysComeInTheirStages()
    {
        World();
        Place("Stone Tile", 2, -1);
        Do("mouse 432 300", "hold Mouse0");
        string[] Stages = { "Damaged1(Clone)", "Damaged2(Clone)", "Damaged3(Clone)", "Damaged4(Clone)" };
        // The overlays appear at 0.4, 1.4, 2.1 and 2.8 s of holding, only one at a time, and the
        // stone breaks by 3.4 s.
        float[] Waits = { 0.4f, 1f, 0.7f, 0.7f };
        for (int i = 0; i < 4; i++)
        {
            Do("wait " + Waits[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
            for (int j = 0; j < 4; j++)
            {
                Assert.Equal(i == j ? 1 : 0, Count(Stages[j]));
            }
        }
        Do("wait 0.6", "release Mouse0");
        Assert.Equal(0, Count("Stone Tile(Clone)") + Count("Damaged4(Clone)"));
    }

    [Fact]
    public void OreTilesLeaveTheirPiles()
    {
        World();
        Place("Coal Tile", 2, -1);
        Place("Iron Tile", 0, -1);
        Place("Gold Tile", 1, -2);
        // The pointers aim one cell right, one cell left and one cell up, since 32 pixels make a
        // cell.
        string[] Pointers = { "mouse 432 300", "mouse 368 300", "mouse 400 332" };
        foreach (string Pointer in Pointers)
        {
            Do(Pointer, "hold Mouse0", "wait 5.1", "release Mouse0");
        }
        Assert.True(At("CoalPile(Clone)", 2, -1) && At("IronPile(Clone)", 0, -1) && At("GoldPile(Clone)", 1, -2));
    }

    [Fact]
    public void HoldingJumpWhileRisingAddsNoLift()
    {
        World();
        Do("hold Space", "wait 0.02");
        float Rising = GameObject.Find("Character").GetComponent<Rigidbody2D>().velocity.y;
        Assert.True(Rising > 3.5f);
        Do("wait 0.1");
        // Over the five frames, the rise falls by gravity alone, 5 × 9.81 × 0.02 = 0.981, so
        // holding Space adds no lift.
        Assert.Equal(Rising - 5 * 9.81f * 0.02f, GameObject.Find("Character").GetComponent<Rigidbody2D>().velocity.y, 3);
        Do("release Space");
    }

    [Fact]
    public void WorkshopStartsNothingWithTooFewResources()
    {
        World();
        Do("hold RightArrow", "wait 1.4", "release RightArrow", "wait 0.02");
        Inventory.Coal = 2;
        Inventory.Iron = 2;
        // 2 coal and 2 iron with no gold start neither job. The Minting button stays, the coal is
        // unchanged and Working is never set.
        string Screen = Do("click Minting", "click Crafting Pick Axe", "wait 0.02");
        Assert.Contains("[Minting]", Screen);
        Assert.Equal(2, Inventory.Coal);
        Assert.False(Animator("Workshop").Parameters.ContainsKey("Working"));
    }

    [Fact]
    public void WearOfAHundredLosesOnePickAxeAndStartsAgainFromNothing()
    {
        World();
        Inventory.ApplyPickAxeDamage(130);
        Do("wait 0.02");
        Assert.Equal(0, Inventory.PickAxe);
        // If the 30 of wear above 100 were kept, 30 + 90 would pass 100 again. The count stays 0.
        Inventory.ApplyPickAxeDamage(90);
        Do("wait 0.02");
        Assert.Equal(0, Inventory.PickAxe);
    }

    [Fact]
    public void EscapeClosesBothRoomWindows()
    {
        World();
        Do("hold LeftArrow", "wait 0.3", "release LeftArrow", "wait 0.02");
        Assert.True(Hud.ShowTreasury);
        Hud.ShowWorkshop = true;
        Do("press Escape");
        Assert.False(Hud.ShowTreasury || Hud.ShowWorkshop);
    }
}
