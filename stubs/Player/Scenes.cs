// Stand-in for the Unity player's scenes and prefabs: what the editor would hold is built here in
// code, with the objects, components and field values the scripts expect.
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        if (Engine.Scenes.Count > 0)
        {
            return;
        }
        // Scenes are built in code by these builders rather than loaded from scene files as in the
        // Unity player, and each runs when its level loads.
        Engine.Scenes["MainMenuScene"] = () => Make("MainMenu").AddComponent<MainMenuGUI>();
        Engine.Scenes["GameStartScene"] = () => Make("GameStartGUI").AddComponent<GameStartGUI>().GameStartDataGO = Make("GameStartData").AddComponent<GameStartData>().gameObject;
        Engine.Scenes["GameScene"] = GameScene;
        Engine.Scenes["EndScene"] = () => Make("EndGUI").AddComponent<EndGUI>();

        string[] Tiles = { "Grass Tile", "Earth Tile", "Stone Tile", "Coal Tile", "Iron Tile", "Gold Tile", "TreasureChest" };
        for (int i = 0; i < Tiles.Length; i++)
        {
            Box(Prefab(Tiles[i]), 0.32f, 0.32f).gameObject.AddComponent<Tile>().Type = (TileType)i;
        }
        Box(Prefab("Unknown Tile"), 0.32f, 0.32f);
        Box(Prefab("Border"), 0.32f, 0.32f);
        foreach (PileType Type in new[] { PileType.Coal, PileType.Iron, PileType.Gold })
        {
            Box(Prefab(Type + "Pile"), 0.32f, 0.32f, true).gameObject.AddComponent<PileTile>().Type = Type;
        }
        foreach (string Marker in new[] { "Damaged1", "Damaged2", "Damaged3", "Damaged4", "Selection", "SelectionWorking" })
        {
            Prefab(Marker);
        }
    }

    private static void GameScene()
    {
        GameObject AirBackground = Make("AirBackground");
        GameObject EarthBackground = Make("EarthBackground");
        GameObject BlackRight = Make("BlackRight");
        GameObject Workshop = Room("Workshop", 0, false);
        Workshop.AddComponent<Animator>();
        Room("Treasury", -0.32f, true);

        Game World = Make("Game").AddComponent<Game>();
        World.AirBackground = AirBackground;
        World.EarthBackground = EarthBackground;
        World.BlackRight = BlackRight;
        World.Workshop = Workshop;

        GameObject Character = Make("Character", 0.32f, 0.32f, 8);
        Character.AddComponent<Rigidbody2D>();
        Box(Character, 0.2f, 0.28f);
        Character.AddComponent<Animator>();
        Character.AddComponent<CharacterController2D>();
        Character.AddComponent<Work>().RaycastMask.value = 1;
        Box(Make("Discover", 0.32f, 0.32f, 8, Character), 0.9f, 0.9f, true).gameObject.AddComponent<Discover>();
        Box(Make("RoomTrigger", 0.32f, 0.32f, 8, Character), 0.2f, 0.28f, true);
        Make("Main Camera", 0.32f, 0.32f, 0, Character).AddComponent<Camera>();

        GameObject Gui = Make("GUI");
        Gui.AddComponent<Hud>().Workshop = Workshop;
        Gui.AddComponent<Timer>();
        Gui.AddComponent<GameMenuGUI>();
        Make("Inventory").AddComponent<Inventory>();

        GameObject Audio = Make("AudioManager");
        Audio.AddComponent<AudioSource>();
        AudioClip[] Sounds = new AudioClip[7];
        for (int i = 0; i < Sounds.Length; i++)
        {
            Sounds[i] = new AudioClip { name = i.ToString() };
        }
        Audio.AddComponent<AudioManager>().Sounds = Sounds;

        GameObject Clouds = Make("Clouds");
        Clouds.AddComponent<ParticleSystem>();
        Clouds.AddComponent<Renderer>();
        Clouds.AddComponent<ParticleSortingLayer>();
    }

    /// <summary>
    /// A room's trigger on the rooms layer, with its solid wall on the far side.
    /// </summary>
    private static GameObject Room(string Name, float X, bool Treasury)
    {
        GameObject Room = Make(Name, X, 0.32f, 2);
        Box(Room, 0.32f, 1.28f, true);
        Room.AddComponent<RoomTrigger>().Treasury = Treasury;
        Box(Make("Wall", Treasury ? X - 0.32f : X + 0.32f, 0.32f, 2, Room), 0.32f, 1.28f);
        return Room;
    }

    private static GameObject Make(string Name, float X = 0, float Y = 0, int Layer = 0, GameObject Parent = null)
    {
        GameObject Go = new GameObject(Name);
        Go.layer = Layer;
        Go.transform.position = new Vector3(X, Y);
        if (Parent != null)
        {
            Go.transform.parent = Parent.transform;
        }
        return Go;
    }

    /// <summary>
    /// Unlike a Unity prefab, which is an asset outside any scene, each one here is made with new
    /// GameObject, so it is a scene object from the moment it is made.
    /// </summary>
    private static GameObject Prefab(string Name)
    {
        GameObject Go = new GameObject(Name);
        Resources.Add("Tiles/" + Name, Go);
        return Go;
    }

    private static BoxCollider2D Box(GameObject Go, float Width, float Height, bool Trigger = false)
    {
        BoxCollider2D Collider = Go.AddComponent<BoxCollider2D>();
        Collider.size = new Vector2(Width, Height);
        Collider.isTrigger = Trigger;
        return Collider;
    }
}
