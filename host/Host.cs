// The host: plays the engine's part for the game's scripts. It builds each scene that they load,
// turns each typed command into one frame's key press or click, and draws the screen as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public static class Host
{
    // '#' wall, '.' floor, 'S' the rogue's start, 'X' the exit.
    static readonly string[] Easy = { "##########", "#S.......#", "#.######.#", "#......#X#", "##########" };
    /// <summary>
    /// The first string is the top row: Board places row i at y = rows.Length - 1 - i, so with five
    /// rows the 'S' in row 1 sits at cell (1,3).
    /// </summary>
    static readonly string[] Hard = { "##########", "#S.#.....#", "#..#.###.#", "##...#X..#", "##########" };
    /// <summary>
    /// Draw prints "&gt; " before any text whose color differs from this value, so a text counts as
    /// highlighted once a script changes its color.
    /// </summary>
    static readonly Color32 White = new Color32(255, 255, 255, 255);
    /// <summary>
    /// The key is passed to Engine.Frame so that Input.GetKeyDown sees it during that frame; a word
    /// missing from this map throws in Do, and Main then prints the help line.
    /// </summary>
    static readonly Dictionary<string, KeyCode> Keys = new Dictionary<string, KeyCode> {
        ["up"] = KeyCode.UpArrow, ["down"] = KeyCode.DownArrow, ["left"] = KeyCode.LeftArrow,
        ["right"] = KeyCode.RightArrow, ["enter"] = KeyCode.Return };
    /// <summary>
    /// Holds the rows of the current board, or null on any other scene; Draw prints the grid and
    /// the lives line only while it is set.
    /// </summary>
    static string[] board;

    public static void Main()
    {
        Start();
        Console.WriteLine(Draw());
        // The loop ends at end of input or on a line that trims to "quit".
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            // An empty line (words[0] out of range), a click without numbers, an unknown word, or
            // "menu" off a board ends up here; the screen is still drawn afterwards.
            try { Do(line); }
            catch (Exception) { Console.WriteLine("Commands: up, down, left, right, enter, click X Y, menu, quit"); }
            Console.WriteLine(Draw());
        }
    }

    // Opens the main menu.
    public static void Start()
    {
        // Build must be set before the first frame, because Engine.Load calls it when the frame
        // performs the pending scene change.
        Engine.build = Build;
        // This only records the scene name; the following frame removes old objects, builds
        // MainMenu and calls Start on its scripts.
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
        Engine.Frame();
    }

    // Runs one typed command as one frame.
    public static void Do(string command)
    {
        // Empty entries are dropped, so extra spaces between words still parse.
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words[0] == "click")
        {
            // Adding 0.5 puts the pointer at the centre of tile (X,Y): "click 2 3" gives
            // (2.5,3.5), which floors back to cell (2,3).
            InputSystem.Set("<Mouse>/position", new Vector2(int.Parse(words[1]) + 0.5f, int.Parse(words[2]) + 0.5f));
            // The press fires performed on the bound actions before the frame's Update; the
            // position value stays set afterwards.
            InputSystem.Press("<Mouse>/leftButton");
            Engine.Frame();
        }
        else if (words[0] == "menu")
        {
            // Only a board scene has a MenuButton; on any other scene Find returns null and the
            // NullReferenceException reaches Main.
            GameObject.Find("MenuButton").GetComponent<GameToMenu>().returnMenu();
            Engine.Frame();
        }
        else
        {
            // Each key goes both to event-based actions ("up" becomes "<Keyboard>/upArrow") and to
            // polling through the frame's key list.
            InputSystem.Press("<Keyboard>/" + (words[0] == "enter" ? "enter" : words[0] + "Arrow"));
            Engine.Frame(Keys[words[0]]);
        }
    }

    static GameObject Add(string name) => new GameObject(name);

    static TextMeshProUGUI Text(string text)
    {
        // The object is named after its text, so a menu entry can be found by its label.
        var field = Add(text).AddComponent<TextMeshProUGUI>();
        field.text = text;
        field.color = White;
        return field;
    }

    // Sets a [SerializeField] private field, as a scene file does.
    static void Serialize(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);

    static void Build(string scene)
    {
        // A Background with BgLoop is added first on every scene build.
        Add("Background").AddComponent<BgLoop>();
        // Cleared first, so scenes other than the boards draw no grid.
        board = null;
        switch (scene)
        {
            case "MainMenu":
                var menu = Add("Menu").AddComponent<MainMenu>();
                // These fields are set after AddComponent has already run Awake and OnEnable, so
                // only the script's Start, later in the same frame, sees them.
                menu.Easy = Text("Easy");
                menu.Hard = Text("Hard");
                menu.Instructions = Text("Instructions");
                break;
            case "InfoScreen":
                Text("Lead the rogue (R) to the exit (X) with the arrow keys or a click on a next tile.");
                Text("The minotaur (M) follows your path; three catches end the game.");
                Add("InfoScreen").AddComponent<InfoScreen>();
                break;
            case "End_Failed":
                Text("The minotaur caught you.");
                Add("End_Failed").AddComponent<End_Failed>();
                break;
            case "End_Won":
                Text("You escaped!");
                // TextField starts empty; Draw shows whatever End_Won writes into it.
                Add("End_Won").AddComponent<End_Won>().TextField = Text("");
                break;
            default:
                // Any other scene name, including Gameboard_Hard, builds the hard board.
                Board(scene == "Gameboard_Easy" ? Easy : Hard);
                break;
        }
    }

    static void Board(string[] rows)
    {
        board = rows;
        var floor = Add("Floor").AddComponent<Tilemap>();
        var walls = Add("Walls").AddComponent<Tilemap>();
        var rogue = Add("Rogue");
        // ExitCollider compares against this tag.
        rogue.tag = "rogue";
        for (int i = 0; i < rows.Length; i++)
            for (int x = 0; x < rows[i].Length; x++)
            {
                var cell = new Vector3Int(x, rows.Length - 1 - i, 0);
                // Floor is set on every cell, walls included, so floor.HasTile alone does not rule
                // out a wall.
                floor.SetTile(cell);
                if (rows[i][x] == '#') walls.SetTile(cell);
                if (rows[i][x] == 'S') rogue.transform.position = floor.GetCellCenterWorld(cell);
                if (rows[i][x] != 'X') continue;
                var exit = Add("Exit");
                exit.transform.position = floor.GetCellCenterWorld(cell);
                exit.AddComponent<BoxCollider2D>();
                // With the collider, Contacts sends OnCollisionEnter2D to ExitCollider when the
                // rogue lands on this tile.
                exit.AddComponent<ExitCollider>();
            }
        rogue.AddComponent<BoxCollider2D>();
        foreach (var script in new MonoBehaviour[] { rogue.AddComponent<PlayerController>(), rogue.AddComponent<MouseMovement>() })
        {
            // The tilemaps are set after each script's Awake and OnEnable have run; a wrong field
            // name makes GetField return null and throws.
            Serialize(script, "baseTilemap", floor);
            Serialize(script, "collisionTilemap", walls);
        }
        // No position is given, so the minotaur starts at the origin, cell (0,0).
        var minotaur = Add("Minotaur");
        minotaur.AddComponent<BoxCollider2D>();
        minotaur.AddComponent<MinotaurHandler>();
        minotaur.AddComponent<MinotaurCollider>();
        // The hearts have no components; Draw counts lives by which HeartIcon names are still
        // active.
        for (int i = 1; i <= 3; i++)
        {
            Add("HeartIcon" + i);
            Add("EmptyHeartIcon" + i);
        }
        // It is added after the hearts, so they already exist when its Awake and OnEnable run.
        Add("LivesManager").AddComponent<LivesManager>();
        var button = Add("MenuButton");
        button.AddComponent<Button>();
        button.AddComponent<GameToMenu>();
    }

    static bool At(string name, int x, int y)
    {
        var o = GameObject.Find(name);
        // An object that is missing or inactive is never reported as being at a cell.
        return o != null && Engine.Cell(o.transform.position) == new Vector3Int(x, y, 0);
    }

    // The screen as text: the board, if any, then the texts, the highlighted one marked.
    public static string Draw()
    {
        var screen = new StringBuilder();
        for (int i = 0; board != null && i < board.Length; i++)
        {
            // Uses the same flip as Board, so the printed row i matches the map row i.
            int y = board.Length - 1 - i;
            for (int x = 0; x < board[i].Length; x++)
                screen.Append(At("Rogue", x, y) ? 'R' : At("Minotaur", x, y) ? 'M' : At("Exit", x, y) ? 'X' : board[i][x] == '#' ? '#' : '.');
            screen.AppendLine();
        }
        if (board != null)
        {
            string hearts = string.Concat(Enumerable.Range(1, 3).Select(i => GameObject.Find("HeartIcon" + i) != null ? "<3 " : ""));
            screen.AppendLine($"Lives: {hearts} Steps: {ScoreController.stepCount}   [menu]");
        }
        // Texts appear in creation order; inactive objects are skipped.
        foreach (var o in Engine.objects.Where(o => o.activeSelf))
        {
            var text = o.GetComponent<TextMeshProUGUI>();
            if (text != null) screen.AppendLine((text.color == White ? "  " : "> ") + text.text);
        }
        return screen.ToString();
    }
}
