/*
 * Generates the level when the scene starts. The world size comes from a GameStartData object, or
 * from a 64x32 default when that object is absent. The static World grid is filled with random
 * cell codes chosen by depth band. The surface row is placed as visible tiles and every deeper
 * cell as a hidden tile. The area is then framed with border tiles, and two objects are moved to
 * the right edge. World, WorldWidth and WorldHeight are the shared state that Discover reads when
 * it reveals a hidden tile.
 */
using UnityEngine;

public class Game : MonoBehaviour {
    public GameObject AirBackground;
    public GameObject EarthBackground;

    public GameObject BlackRight;
    public GameObject Workshop;

    public static int[,] World;

    public static int WorldWidth { get; private set; }
    public static int WorldHeight { get; private set; }

    /// <summary>
    /// Depth bands are fractions of WorldHeight, and a row uses the first band whose limit exceeds
    /// y. With height 32, rows 1-12 fall in band one, 13-22 in band two, 23-28 in band three and
    /// 29-31 in band four.
    /// </summary>
    private float Level1 = 0.4f;
    private float Level2 = 0.7f;
    private float Level3 = 0.9f;
    private float Level4 = 1f;

    /// <summary>
    /// Tile edge in pixels; positions divide by 100 pixels per unit, so one tile step is 0.32
    /// units.
    /// </summary>
    private float TileSize = 32f;

    private Vector2 StandardWorldSize = new Vector2(64, 32);

    private void Start()
    {
        GameObject GameData = GameObject.Find("GameStartData");
        if (GameData == null)
        {
            WorldWidth = (int)StandardWorldSize.x;
            WorldHeight = (int)StandardWorldSize.y;
        }
        else
        {
            GameStartData StartData = GameData.GetComponent<GameStartData>();

            // A GameStartData object without its component sends the player back to the menu
            // instead of building a world.
            if (StartData == null)
            {
                Application.LoadLevel("MainMenuScene");
                return;
            }

            WorldWidth = StartData.WorldWidth;
            WorldHeight = StartData.WorldHeight;
        }

        // Both backgrounds are stretched to the world width; the earth one covers the rows below
        // the surface.
        AirBackground.transform.localScale = new Vector3(WorldWidth, 20, 1);
        EarthBackground.transform.localScale = new Vector3(WorldWidth, WorldHeight - 1, 1);

        World = new int[WorldWidth, WorldHeight];

        for (int x = 0; x < WorldWidth; x++)
        {
            for (int y = 0; y < WorldHeight; y++)
            {
                // Row 0 is the surface and always gets code 0 (grass).
                if (y == 0)
                {
                    World[x, y] = 0;
                }
                else if (y < WorldHeight*Level1)
                {
                    // With int arguments, Random.Range excludes the upper bound, so this band
                    // rolls 1-4; deeper bands roll 1-5, 1-6 and 1-7, adding the codes Discover
                    // turns into iron, gold and chests.
                    World[x, y] = Random.Range(1, 5);
                    if (World[x, y] == 1)
                    {
                        World[x, y] = Random.Range(1, 2);
                    }
                }
                else if (y < WorldHeight*Level2)
                {
                    // A roll of 1 becomes earth (2) here, so this band has no empty cells; the two
                    // deeper bands turn a 1 into stone (3) instead.
                    World[x, y] = Random.Range(1, 6);
                    if (World[x, y] == 1)
                    {
                        World[x, y] = 2;
                    }
                }
                else if (y < WorldHeight*Level3)
                {
                    World[x, y] = Random.Range(1, 7);
                    if (World[x, y] == 1)
                    {
                        World[x, y] = 3;
                    }
                }
                else if (y < WorldHeight*Level4)
                {
                    World[x, y] = Random.Range(1, 8);
                    if (World[x, y] == 1)
                    {
                        World[x, y] = 3;
                    }
                }
                else
                {
                    World[x, y] = 2;
                }

                GameObject TileReference = null;

                // Only the surface row spawns a visible tile; each deeper cell starts as an
                // Unknown Tile that Discover replaces on contact.
                if (y == 0)
                {
                    switch (World[x, y])
                    {
                        case 0: TileReference = Instantiate(Resources.Load<GameObject>("Tiles/Grass Tile")) as GameObject; break;
                        case 1: TileReference = Instantiate(Resources.Load<GameObject>("Tiles/Earth Tile")) as GameObject; break;
                        case 2: TileReference = Instantiate(Resources.Load<GameObject>("Tiles/Stone Tile")) as GameObject; break;
                        case 3: TileReference = Instantiate(Resources.Load<GameObject>("Tiles/Coal Tile")) as GameObject; break;
                        case 4: TileReference = Instantiate(Resources.Load<GameObject>("Tiles/Copper Tile")) as GameObject; break;
                        case 5: TileReference = Instantiate(Resources.Load<GameObject>("Tiles/Iron Tile")) as GameObject; break;
                        case 6: TileReference = Instantiate(Resources.Load<GameObject>("Tiles/Gold Tile")) as GameObject; break;

                        default: TileReference = Instantiate(Resources.Load<GameObject>("Tiles/Earth Tile")) as GameObject; break;
                    }
                }
                else
                {
                    TileReference = Instantiate(Resources.Load<GameObject>("Tiles/Unknown Tile")) as GameObject;
                }

                // Grid y grows downward, so world y is negated; for example, cell (2, 3) lands at
                // (0.64, -0.96).
                TileReference.transform.position = new Vector3(x * TileSize / 100, -y * TileSize / 100, 0);
            }
        }

        // Side walls sit one tile outside each edge. Below ground they cover rows 1 to
        // WorldHeight-1.
        for (int y = 1; y < WorldHeight; y++)
        {
            Instantiate(Resources.Load<GameObject>("Tiles/Border"), new Vector3(-TileSize / 100, -y * TileSize / 100, 0), Quaternion.identity);
            Instantiate(Resources.Load<GameObject>("Tiles/Border"), new Vector3(WorldWidth * TileSize / 100, -y * TileSize / 100, 0), Quaternion.identity);
        }

        // Above ground the side walls cover heights 4 to 19; the next loop closes the top at
        // height 20, from x = -1 to x = WorldWidth.
        for (int y = 4; y < 20; y++)
        {
            Instantiate(Resources.Load<GameObject>("Tiles/Border"), new Vector3(-TileSize / 100, y * TileSize / 100, 0), Quaternion.identity);
            Instantiate(Resources.Load<GameObject>("Tiles/Border"), new Vector3(WorldWidth * TileSize / 100, y * TileSize / 100, 0), Quaternion.identity);
        }

        for (int x = -1; x < WorldWidth + 1; x++)
        {
            Instantiate(Resources.Load<GameObject>("Tiles/Border"), new Vector3(x * TileSize / 100, 20 * TileSize / 100, 0), Quaternion.identity);
        }

        // Both objects keep their y and move to x = WorldWidth tiles, the column of the right-hand
        // wall.
        BlackRight.transform.position = new Vector3(WorldWidth * TileSize / 100, BlackRight.transform.position.y, 0);
        Workshop.transform.position = new Vector3(WorldWidth * TileSize / 100, Workshop.transform.position.y, 0);
    }
}
