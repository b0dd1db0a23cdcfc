// Stand-in for the Unity player: the program's start. It loads the main menu, runs frames, takes
// typed commands as keyboard and mouse, and prints the screen as text.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
    // The map legend: where several objects share a cell, the first here wins.
    private static readonly string[] Legend = { "@Character", "1Damaged1", "2Damaged2", "3Damaged3", "4Damaged4", "*SelectionWorking", "+Selection", "TTreasury", "WWorkshop", "CCoalPile", "IIronPile", "GGoldPile", "=Grass Tile", "eEarth Tile", "sStone Tile", "cCoal Tile", "iIron Tile", "gGold Tile", "$TreasureChest", "?Unknown Tile", "#Border" };
    private static int Logged;

    /// <summary>
    /// Unlike the Unity player, which runs frames all the time, frames here run only when a command
    /// asks for them, so the game stands still between input lines.
    /// </summary>
    public static void Main()
    {
        Console.Write(Start());
        string Line;
        while (!Engine.Log.Contains("quit") && (Line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + Line);
            }
            Console.Write(Run(Line));
        }
    }

    /// <summary>
    /// Builds the scenes and prefabs, loads the main menu and runs its first frame.
    /// </summary>
    public static string Start()
    {
        Scenes.Register();
        Application.LoadLevel("MainMenuScene");
        Engine.Frame();
        return Screen(null);
    }

    /// <summary>
    /// Runs one command line and returns what it prints.
    /// </summary>
    public static string Run(string Line)
    {
        string[] Words = Line.Trim().Split(' ', 2);
        string Rest = Words.Length > 1 ? Words[1] : string.Empty;
        string Note = null;
        Action Command = null;
        try
        {
            Command = Read(Words[0], Rest);
        }
        catch (Exception Error) when (Error is FormatException || Error is ArgumentException || Error is IndexOutOfRangeException)
        {
        }
        if (Command == null)
        {
            Note = "cannot read: " + Line;
        }
        else
        {
            GUI.Clicked = false;
            Command();
            if (Words[0] == "click" && !GUI.Clicked)
            {
                Note = "no button took: " + Rest;
            }
        }
        return Screen(Note);
    }

    private static Action Read(string Command, string Rest)
    {
        string[] Args = Rest.Split(' ');
        switch (Command)
        {
            case "click":
                return () => { GUI.Click = Rest; Engine.Frame(); };
            case "slide":
                int Slider = int.Parse(Args[0]);
                float Value = float.Parse(Args[1], CultureInfo.InvariantCulture);
                return () => { GUI.Slides[Slider] = Value; Engine.Frame(); };
            case "type":
                return () => { GUI.Typed = Rest; Engine.Frame(); };
            case "press":
                KeyCode Pressed = Key(Rest);
                return () => { Input.Press(Pressed); Engine.Frame(); };
            // Hold, release and mouse change input state without running a frame, so the change is
            // seen only by the next command that runs one.
            case "hold":
                KeyCode Held = Key(Rest);
                return () => Input.Hold(Held);
            case "release":
                KeyCode Released = Key(Rest);
                return () => Input.Release(Released);
            case "mouse":
                Vector3 Pixel = new Vector3(float.Parse(Args[0], CultureInfo.InvariantCulture), float.Parse(Args[1], CultureInfo.InvariantCulture));
                return () => Input.mousePosition = Pixel;
            // With fixed frames of 0.02 s, 50 frames make a second: wait 1 runs 50 frames and wait
            // 1.5 runs 75.
            case "wait":
                int Frames = (int)Math.Round(float.Parse(Rest, CultureInfo.InvariantCulture) * 50);
                return () =>
                {
                    for (int i = 0; i < Frames; i++)
                    {
                        Engine.Frame();
                    }
                };
        }
        return null;
    }

    private static KeyCode Key(string Name)
    {
        return Enum.Parse<KeyCode>(Name);
    }

    /// <summary>
    /// The event lines since the last command, the scene and its time, the GUI text, then where
    /// there is a character its animators and the map around it.
    /// </summary>
    private static string Screen(string Note)
    {
        StringBuilder Out = new StringBuilder();
        for (; Logged < Engine.Log.Count; Logged++)
        {
            Out.AppendLine(Engine.Log[Logged]);
        }
        if (Note != null)
        {
            Out.AppendLine(Note);
        }
        Out.AppendLine(string.Format(CultureInfo.InvariantCulture, "== {0} {1:0.00} s", Application.loadedLevelName, Time.time));
        if (GUI.Text.Length > 0)
        {
            Out.AppendLine(GUI.Text);
        }
        GameObject Character = GameObject.Find("Character");
        if (Character == null)
        {
            return Out.ToString();
        }
        foreach (GameObject Go in Engine.Objects)
        {
            Animator Animation = Go.GetComponent<Animator>();
            if (Animation != null)
            {
                Vector3 Position = Go.transform.position;
                Out.Append(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.00}, {2:0.00}) scale {3}:", Go.name, Position.x, Position.y, Go.transform.localScale.x));
                foreach (var Parameter in Animation.Parameters)
                {
                    Out.Append(string.Format(CultureInfo.InvariantCulture, " {0}={1}", Parameter.Key, Parameter.Value));
                }
                Out.AppendLine();
            }
        }
        char[,] Map = new char[9, 21];
        int[,] Rank = new int[9, 21];
        for (int Row = 0; Row < 9; Row++)
        {
            for (int Column = 0; Column < 21; Column++)
            {
                Map[Row, Column] = '.';
                Rank[Row, Column] = Legend.Length;
            }
        }
        int CentreColumn = Cell(Character.transform.position.x);
        int CentreRow = Cell(-Character.transform.position.y);
        foreach (GameObject Go in Engine.Objects)
        {
            string Name = Go.name.Replace("(Clone)", string.Empty);
            int Symbol = Array.FindIndex(Legend, Entry => Entry.Substring(1) == Name);
            int Column = Cell(Go.transform.position.x) - CentreColumn + 10;
            int Row = Cell(-Go.transform.position.y) - CentreRow + 4;
            if (Symbol >= 0 && Row >= 0 && Row < 9 && Column >= 0 && Column < 21 && Symbol < Rank[Row, Column])
            {
                Rank[Row, Column] = Symbol;
                Map[Row, Column] = Legend[Symbol][0];
            }
        }
        for (int Row = 0; Row < 9; Row++)
        {
            for (int Column = 0; Column < 21; Column++)
            {
                Out.Append(Map[Row, Column]);
            }
            Out.AppendLine();
        }
        return Out.ToString();
    }

    private static int Cell(float Coordinate)
    {
        return (int)Math.Round(Coordinate / 0.32f);
    }
}
