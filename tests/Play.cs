using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the player as a user does: scenes it loads, and its command method.
/// </summary>
public static class Play
{
    /// <summary>
    /// Inventory's private pick axe wear.
    /// </summary>
    public static readonly FieldInfo Wear = typeof(Inventory).GetField("PickAxeDamage", BindingFlags.NonPublic | BindingFlags.Static);

    /// <summary>
    /// Loads a scene with every key up and the mouse on the character, and runs its first frame.
    /// </summary>
    public static string Scene(string Name)
    {
        Scenes.Register();
        Do("release Mouse0", "release RightArrow", "release LeftArrow", "release Space", "mouse 400 300");
        Application.LoadLevel(Name);
        return Do("wait 0.02");
    }

    /// <summary>
    /// A new game of the given size from the setup screen, with the character landed on the grass.
    /// </summary>
    public static void World(int Width = 12, int Height = 12)
    {
        Scene("GameStartScene");
        Do("slide 1 " + Width, "slide 2 " + Height, "click Start Game", "wait 0.5");
    }

    public static string Do(params string[] Commands)
    {
        string Screen = null;
        foreach (string Command in Commands)
        {
            Screen = Program.Run(Command);
        }
        return Screen;
    }

    /// <summary>
    /// Places a prefab at a cell, as the game places tiles.
    /// </summary>
    public static GameObject Place(string Prefab, int Column, int Row)
    {
        return (GameObject)Object.Instantiate(Resources.Load<GameObject>("Tiles/" + Prefab), new Vector3(Column * 0.32f, -Row * 0.32f, 0), Quaternion.identity);
    }

    public static int Count(string Name)
    {
        return Engine.Objects.Count(Go => Go.name == Name);
    }

    public static bool At(string Name, int Column, int Row)
    {
        return Engine.Objects.Any(Go => Go.name == Name && (int)System.Math.Round(Go.transform.position.x / 0.32f) == Column && (int)System.Math.Round(-Go.transform.position.y / 0.32f) == Row);
    }

    public static Animator Animator(string Name)
    {
        return GameObject.Find(Name).GetComponent<Animator>();
    }

    public static Vector3 Character
    {
        get { return GameObject.Find("Character").transform.position; }
    }

    /// <summary>
    /// The event lines logged while the action runs.
    /// </summary>
    public static string[] Events(System.Action Action)
    {
        int From = Engine.Log.Count;
        Action();
        return Engine.Log.Skip(From).ToArray();
    }
}
