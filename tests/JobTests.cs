/*
 * Plays through each job of the game with Play's text commands and checks what the player would
 * see or keep. Each test starts from Scene or World, because the engine objects, the input and the
 * Inventory and Hud values are all static. Results are read from the returned screen text, the
 * loaded level, the objects in Engine.Objects and the lines added to Engine.Log. Cells are 0.32
 * units apart, with the column at x / 0.32 and the row at -y / 0.32.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// One test for each job of the game, through the player's scenes and commands.
/// </summary>
public class JobTests
{
    [Fact]
    public void MainMenuPlaysAndQuits()
    {
        Scene("MainMenuScene");
        Do("click Play", "wait 0.02");
        // The wait runs the next frame, which is when the level queued by LoadLevel loads.
        Assert.Equal("GameStartScene", Application.loadedLevelName);
        Scene("MainMenuScene");
        Assert.Contains("quit", Events(() => Do("click Quit")));
    }

    [Fact]
    public void WorldSetupStartsAWorldOfTheChosenSize()
    {
        Scene("GameStartScene");
        // A height of 5 lies below the slider's range, so it shows as 12 within 12..64, and the
        // world is 12 rows high.
        Assert.Contains("<12 12..64>", Do("slide 1 20", "slide 2 5"));
        Do("click Start Game", "wait 0.02");
        Assert.Equal("GameScene", Application.loadedLevelName);
        Assert.Equal(20, Game.WorldWidth);
        Assert.Equal(12, Game.WorldHeight);
        Scene("GameStartScene");
        Do("click Back to Main Menu", "wait 0.02");
        Assert.Equal("MainMenuScene", Application.loadedLevelName);
    }

    [Fact]
    public void WorldIsGeneratedInBandsBehindBordersWithCloudParticles()
    {
        World(12, 20);
        for (int x = 0; x < 12; x++)
        {
            Assert.Equal(0, Game.World[x, 0]);
            for (int y = 1; y < 20; y++)
            {
                // Rows 1 to 7 may hold 1 to 4. From row 8 on, 1 is not allowed, and rows 8, 14 and
                // 18 each raise the top value by one, up to 7 in rows 18 and 19.
                int[] Allowed = y < 8 ? new[] { 1, 2, 3, 4 } : y < 14 ? new[] { 2, 3, 4, 5 } : y < 18 ? new[] { 2, 3, 4, 5, 6 } : new[] { 2, 3, 4, 5, 6, 7 };
                Assert.Contains(Game.World[x, y], Allowed);
            }
        }
        Assert.Equal(12, Count("Grass Tile(Clone)"));
        // Only row 0 shows at the start: the other 19 rows of all 12 columns start hidden.
        Assert.Equal(12 * 19, Count("Unknown Tile(Clone)"));
        Assert.Equal(2 * 19 + 2 * 16 + 14, Count("Border(Clone)"));
        // The workshop stands at the world's width times 0.32, here 3.84.
        Assert.Equal(12 * 0.32f, GameObject.Find("Workshop").transform.position.x, 3);
        Assert.Equal(12 * 0.32f, GameObject.Find("BlackRight").transform.position.x, 3);
        // The air background spans all 20 rows, and the earth background spans the 19 rows below
        // the grass.
        Assert.Equal(20, GameObject.Find("AirBackground").transform.localScale.y);
        Assert.Equal(19, GameObject.Find("EarthBackground").transform.localScale.y);
        Assert.Equal("Cloud", GameObject.Find("Clouds").GetComponent<Renderer>().sortingLayerName);
    }

    [Fact]
    public void CharacterWalksTurnsAndJumps()
    {
        World();
        Do("hold RightArrow", "wait 0.2");
        // Ten 0.02-s frames with the right arrow held move the character from x 0.32 to 1.32, one
        // unit per 0.2 s, with the animator's Speed at 1.
        Assert.Equal(0.32f + 1f, Character.x, 2);
        Assert.Equal(1f, Animator("Character").GetFloat("Speed"));
        Do("release RightArrow", "hold A", "wait 0.02");
        Assert.Equal(-1f, GameObject.Find("Character").transform.localScale.x);
        Do("release A", "wait 0.1");
        float Ground = Character.y;
        Do("press Space", "wait 0.1");
        Assert.True(Character.y > Ground + 0.2f);
    }

    [Fact]
    public void DiscoverRevealsTheTilesItTouches()
    {
        World();
        // Row 2 differs from row 1, so a tile that shows the row below it is caught.
        for (int x = 0; x < 3; x++)
        {
            Game.World[x, 2] = 2;
        }
        Game.World[0, 1] = 1;
        Game.World[1, 1] = 4;
        Game.World[2, 1] = 7;
        // With the stub camera's size of 3 over a 600-pixel screen, one pixel is 0.01 unit. So
        // mouse y 268, 32 pixels below the centre, points one cell down, at the grass at column 1,
        // row 0.
        Do("mouse 400 268", "hold Mouse0", "wait 3.4", "release Mouse0", "wait 0.1");
        // Cell (0,1) holds 1, so it must be neither hidden nor an Earth Tile. Cells (1,1) and
        // (2,1) must show coal for 4 and a chest for 7.
        Assert.False(At("Unknown Tile(Clone)", 0, 1) || At("Earth Tile(Clone)", 0, 1));
        Assert.True(At("Coal Tile(Clone)", 1, 1));
        Assert.True(At("TreasureChest(Clone)", 2, 1));
        // At column and row 53 a truncated position gives 52.
        World(64, 64);
        // If the lookup truncated the position, it would read cell (52,52), whose 2 gives no coal
        // tile.
        Game.World[52, 52] = 2;
        Game.World[53, 53] = 4;
        GameObject.Find("Character").transform.position = new Vector3(53 * 0.32f, -53 * 0.32f, 0);
        Do("wait 0.02");
        Assert.True(At("Coal Tile(Clone)", 53, 53));
    }

    [Fact]
    public void DiggingSelectsAndBreaksTheTileWithAPickAxe()
    {
        World();
        Do("mouse 400 268", "wait 0.02");
        // At first, pointing only selects the cell. After 3.2 s of holding, the working selection,
        // Digging and PickAxe are all shown, yet grass gets no damage overlay and still stands.
        Assert.True(At("Selection(Clone)", 1, 0));
        Do("hold Mouse0", "wait 3.2");
        Assert.True(At("SelectionWorking(Clone)", 1, 0));
        Assert.True(Animator("Character").GetBool("Digging") && Animator("Character").GetBool("PickAxe"));
        Assert.True(At("Grass Tile(Clone)", 1, 0));
        Assert.Equal(0, Count("Damaged1(Clone)") + Count("Damaged4(Clone)"));
        Do("wait 0.2", "release Mouse0", "wait 0.3");
        // With a pick axe, grass breaks between 3.2 and 3.4 s of holding, and the character then
        // falls below y 0.
        Assert.False(At("Grass Tile(Clone)", 1, 0));
        Assert.True(Character.y < 0);
    }

    [Fact]
    public void TreasureChestGivesMoneyAndSounds()
    {
        World();
        Place("TreasureChest", 2, -1);
        // Mouse x 432 points one cell right of the character, at the chest on its own row.
        string[] Log = Events(() => Do("mouse 432 300", "hold Mouse0", "wait 3.4", "release Mouse0"));
        Assert.Equal(10, Inventory.Money);
        // Opening the chest adds 10 money, plays clip 2 and then clip 4, and removes the chest.
        Assert.Equal(new[] { "sound 2", "sound 4" }, Log);
        Assert.Equal(0, Count("TreasureChest(Clone)"));
    }

    [Fact]
    public void WalkingOverPilesCollectsThem()
    {
        World();
        Place("CoalPile", 2, -1);
        Place("IronPile", 3, -1);
        Place("GoldPile", 4, -1);
        // Walking for 0.4 s crosses columns 2 to 4. Each pile gives one of its ore, plays clip 4
        // and is removed.
        string[] Log = Events(() => Do("hold RightArrow", "wait 0.4", "release RightArrow"));
        Assert.Equal(new[] { 1, 1, 1 }, new[] { Inventory.Coal, Inventory.Iron, Inventory.Gold });
        Assert.Equal(new[] { "sound 4", "sound 4", "sound 4" }, Log);
        Assert.Equal(0, Count("CoalPile(Clone)") + Count("IronPile(Clone)") + Count("GoldPile(Clone)"));
    }

    [Fact]
    public void DiggingWearsOutThePickAxe()
    {
        // Half worn in each of two games: the second game's pick axe starts unworn, so it lasts.
        for (int Games = 0; Games < 2; Games++)
        {
            World();
            Place("Stone Tile", 2, -1).GetComponent<Tile>().Health = 10000;
            Do("mouse 432 300", "hold Mouse0", "wait 11");
        }
        // Scene releases the mouse when the second game starts, so only that game's 11 s of wear
        // count. Another 11 s, 22 in all, wear out the pick axe.
        Assert.Equal(1, Inventory.PickAxe);
        string[] Log = Events(() => Do("wait 11", "release Mouse0"));
        Assert.Equal(0, Inventory.PickAxe);
        Assert.Equal(new[] { "sound 0" }, Log);
    }

    [Fact]
    public void WorkshopMintsAndCraftsWhileTheCharacterIsInside()
    {
        World();
        // Walking right for 1.4 s reaches the workshop, and the next frame opens its window.
        Do("hold RightArrow", "wait 1.4", "release RightArrow", "wait 0.02");
        Assert.True(Hud.ShowWorkshop);
        Inventory.Coal = 4;
        Inventory.Gold = 1;
        Inventory.Iron = 2;
        Assert.Contains("You are minting coins.", Do("click Minting", "wait 0.02"));
        Assert.True(Animator("Workshop").GetBool("Working"));
        // Minting finishes within 20.1 s, plays clip 5, adds 10 money and clears Working.
        Assert.Equal(new[] { "sound 5" }, Events(() => Do("wait 20.1")));
        Assert.Equal(10, Inventory.Money);
        Assert.False(Animator("Workshop").GetBool("Working"));
        Do("click Crafting Pick Axe", "wait 40.1");
        Assert.Equal(2, Inventory.PickAxe);
        // The two jobs together use up all the coal, gold and iron that were given.
        Assert.Equal(new[] { 0, 0, 0 }, new[] { Inventory.Coal, Inventory.Gold, Inventory.Iron });
        Do("hold LeftArrow", "press Space", "wait 0.3", "release LeftArrow");
        Assert.False(Hud.ShowWorkshop);
    }

    [Fact]
    public void TreasuryBanksTheChosenAmountAndFinishesTheGame()
    {
        World();
        Assert.Contains("You have no money to put in the treasury!", Do("hold LeftArrow", "wait 0.3", "release LeftArrow", "wait 0.02"));
        Inventory.Money = 10;
        // The slider at 4.9 gives a button labelled 4, which banks 4 of the 10 and leaves 6, so
        // the amount is not rounded up.
        Do("slide 1 4.9", "click 4");
        Assert.Equal(6, Inventory.Money);
        Assert.Equal(4, Inventory.Treasury);
        Do("click Finish Game", "wait 0.02");
        Assert.Equal("EndScene", Application.loadedLevelName);
    }

    [Fact]
    public void HudShowsTheInventory()
    {
        World();
        Inventory.Coal = 3;
        Inventory.Iron = 2;
        Inventory.Gold = 1;
        Inventory.Money = 5;
        Inventory.Treasury = 4;
        Assert.Contains("Coal: 3 Iron: 2 Gold: 1 Money: 5 Treasury: 4 Pick Axe: 1", Do("wait 0.02"));
    }

    [Fact]
    public void TimerCountsTenMinutesDownToTheEndScreen()
    {
        World();
        Assert.Contains("9 : 59", Do("wait 0.02"));
        Assert.Empty(Events(() => Do("wait 570")));
        // No sound plays in the first 570 s. Clip 6 plays once by 590 s, and the end scene has
        // loaded by about 610 s.
        Assert.Equal(new[] { "sound 6" }, Events(() => Do("wait 20")));
        Do("wait 20");
        Assert.Equal("EndScene", Application.loadedLevelName);
    }

    [Fact]
    public void GameMenuOpensWithEscapeAndLeadsAway()
    {
        World();
        // Buttons appear in square brackets in the screen text.
        Assert.Contains("[Continue Game]", Do("press Escape"));
        Assert.DoesNotContain("[Continue Game]", Do("click Continue Game", "wait 0.02"));
        string[] Buttons = { "Start New Game", "Back to Main Menu" };
        string[] Scenes = { "GameStartScene", "MainMenuScene" };
        for (int i = 0; i < 2; i++)
        {
            World();
            Do("press Escape", "click " + Buttons[i], "wait 0.02");
            Assert.Equal(Scenes[i], Application.loadedLevelName);
        }
        World();
        Assert.Contains("quit", Events(() => Do("press Escape", "click Quit")));
    }

    [Fact]
    public void EndScreenSendsTheTreasuryAsTheScore()
    {
        World();
        Inventory.Treasury = 7;
        Assert.Contains("7 Coins", Scene("EndScene"));
        string[] Log = Events(() => Do("type Ann", "click Send Score", "wait 0.04"));
        // The post carries the typed name and the treasury as Name and Score. The table page opens
        // next, and the main menu loads within two frames.
        Assert.Equal(new[] { "post http://www.game-scores.example/LD/LD29/Highscore.php Name=Ann&Score=7", "open http://www.game-scores.example/LD/LD29/HighscoreTable.php" }, Log);
        Assert.Equal("MainMenuScene", Application.loadedLevelName);
        Scene("EndScene");
        Do("click Back to Main Menu", "wait 0.02");
        Assert.Equal("MainMenuScene", Application.loadedLevelName);
    }
}
