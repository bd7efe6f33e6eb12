/*
 * Builds the menu and three level scenes in code, turns lines of text into frames and button
 * clicks, and reports the screen as one line. Start registers the builders with Host and loads the
 * menu. Each builder first clears the shared buttons table and then refills it, so a click only
 * reaches buttons made by the current scene. Type runs frames with axes held and keys pressed, or
 * calls a button's action. Screen then lists the active scene, the named objects that are active
 * with their texts, and the player's position and bag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part around the stand-in engine: the scenes built in code with the values an editor
/// would set, the buttons they wire, the keys typed in, and one line of what the screen shows.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Maps a button object's name to what a click on it runs; a later Button with the same name
    /// replaces the earlier action.
    /// </summary>
    static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();
    /// <summary>
    /// Sets the order of the screen line; a name is listed only while an active object has it, with
    /// its text in quotes when it has one.
    /// </summary>
    static readonly string[] shown = { "title screen", "level select", "total score", "check1", "check2", "check3", "final note", "timer", "win panel", "ScoreUI" };

    /// <summary>
    /// Registers the menu at build index 0 and Map1 to Map3 at 1 to 3, loads the menu and runs its
    /// first frame.
    /// </summary>
    public static void Start()
    {
        Host.AddScene(0, "Menu", Menu);
        for (int i = 1; i <= 3; i++)
            Host.AddScene(i, "Map" + i, Level);
        Host.LoadScene(0);
        // LoadScene only runs Awake, so this frame runs the menu scripts' Start and first updates
        // before the first Screen.
        Host.Frame();
    }

    /// <summary>
    /// One line of input: "wait N", "click NAME", or the keys held for one frame (left right up down e).
    /// </summary>
    public static void Type(string line)
    {
        // Empty entries are dropped, so an empty line has no words and falls through to one frame
        // with nothing held; the tests use it as a pause.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "wait")
        {
            // At the default frame time of 0.1 s, "wait 300" runs 30 seconds. A count of zero or
            // less runs no frame, a non-number makes int.Parse throw, and a quit stops the loop
            // early.
            for (int i = int.Parse(words[1]); i > 0 && !Host.quit; i--)
                Host.Frame();
            return;
        }
        if (words.Length == 2 && words[0] == "click")
        {
            Click(words[1]);
            return;
        }
        Vector2 axes = new Vector2(0, 0);
        List<KeyCode> keys = new List<KeyCode>();
        foreach (string word in words)
        {
            // Words add up, so "left right" gives an x of 0 and "right right" an x of 2; an
            // unknown word is reported, but the frame still runs with the rest.
            if (word == "left")
                axes.x -= 1;
            else if (word == "right")
                axes.x += 1;
            else if (word == "down")
                axes.y -= 1;
            else if (word == "up")
                axes.y += 1;
            else if (word == "e")
                keys.Add(KeyCode.E);
            else
                Console.WriteLine("no key " + word);
        }
        Host.Frame(axes, keys.ToArray());
    }

    static void Click(string name)
    {
        // Find only sees objects active in the hierarchy, so a button under a hidden panel, such
        // as "menu" before the win panel shows, counts as absent.
        if (GameObject.Find(name) == null || !buttons.ContainsKey(name))
        {
            Console.WriteLine("no button " + name + " here");
            return;
        }
        buttons[name]();
        // A scene loaded at the end of the frame shows once its own first frame has run.
        if (Host.Frame())
            Host.Frame();
    }

    public static string Screen()
    {
        List<string> parts = new List<string> { SceneManager.GetActiveScene().name };
        foreach (string name in shown)
        {
            GameObject g = GameObject.Find(name);
            if (g != null && g.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text)
                parts.Add(name + " \"" + text.text.Replace('\n', ' ') + "\"");
            else if (g != null)
                parts.Add(name);
        }
        GameObject player = GameObject.Find("Player");
        if (player != null)
        {
            Vector3 p = player.transform.position;
            // A level makes TrashUIController alongside Player, so this lookup finds it. Each bag
            // entry adds the first letter of its name, so a trashbag, bottle and apple read "tba".
            List<GameObject> bag = GameObject.Find("TrashUIController").GetComponent<TrashUIController>().getTrashUIList();
            parts.Add($"player ({p.x:0.##}, {p.y:0.##}) | bag [{string.Concat(bag.Select(piece => piece.name[0]))}]");
        }
        return string.Join(" | ", parts);
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        // The parent is set before the position, so x and y are world coordinates wherever the
        // parent is.
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    static GameObject Text(string name, GameObject parent = null)
    {
        GameObject g = Make(name, parent);
        g.AddComponent<TextMeshProUGUI>();
        return g;
    }

    static void Button(string name, GameObject parent, Action onClick)
    {
        Make(name, parent);
        buttons[name] = onClick;
    }

    static void Audio()
    {
        string[] names = { "ThemeMenu", "ThemeForest", "Theme1", "Theme2", "Theme3", "TrashPickup", "TrashDrop", "BinOpen", "Win" };
        // Only the Theme sounds loop, so only they are still playing when stopped; a one-shot
        // sound's blank clip ends at once.
        Make("AudioManager").AddComponent<AudioManager>().sounds = names.Select(n => new Sound
        {
            name = n, clip = new AudioClip { name = n }, loop = n.StartsWith("Theme"), volume = 1, pitch = 1
        }).ToArray();
    }

    static void Menu()
    {
        buttons.Clear();
        Audio();
        Make("OPTheme").AddComponent<OPTheme>();
        GameObject title = Make("title screen");
        GameObject select = Make("level select");
        // Fields are set here because Host.LoadScene calls the builder before waking the scene, so
        // every reference is in place before any Awake runs.
        MainMenuManager menu = Make("MainMenuManager").AddComponent<MainMenuManager>();
        menu.titleScreen = title;
        menu.level = select;
        LevelManager levels = Make("LevelManager").AddComponent<LevelManager>();
        levels.check1 = Make("check1", select);
        levels.check2 = Make("check2", select);
        levels.check3 = Make("check3", select);
        levels.finalNote = Make("final note", select);
        ScoreManager score = Make("ScoreManager").AddComponent<ScoreManager>();
        score.totalScoreUI = Text("total score");
        score.totalScoreUI.SetActive(false);
        SceneManaging scenes = Make("SceneManaging").AddComponent<SceneManaging>();
        GameObject click = Make("MenuButtonClick");
        click.AddComponent<MenuButtonClick>();
        Button("start", title, () =>
        {
            title.SetActive(false);
            select.SetActive(true);
            click.SendMessage("Play");
        });
        Button("level1", select, () => scenes.SwitchLevels(1));
        Button("level2", select, () => scenes.SwitchLevels(2));
        Button("level3", select, () => scenes.SwitchLevels(3));
        Button("quit", null, scenes.Quit);
    }

    /// <summary>
    /// Pieces lie on the row y = 0 every two units from x = 2 (t, b, a, t, b, a); their bins stand
    /// four units below the first three.
    /// </summary>
    static void Level()
    {
        buttons.Clear();
        Audio();
        // Host.Asset takes the three prefabs out of the scene, so they get no frames or triggers
        // and only their copies act. Their order, trashbag, bottle, apple, sets the row's pattern
        // and the bins' types.
        GameObject[] prefabs = { Host.Asset(Piece("trashbag")), Host.Asset(Piece("bottle")), Host.Asset(Piece("apple")) };
        TrashUIController bag = Make("TrashUIController").AddComponent<TrashUIController>();
        bag.trashUI = prefabs[0];
        bag.bottleUI = prefabs[1];
        bag.appleUI = prefabs[2];
        GameObject player = Make("Player");
        player.AddComponent<PlayerInfo>().trashUIController = bag.gameObject;
        player.AddComponent<PlayerController>().moveSpeed = 5;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        GameObject hitbox = Make("Hitbox", player);
        hitbox.AddComponent<HitboxController>();
        // With a 1 by 3 hitbox and 1 by 1 boxes, overlap needs centres under 1 apart in x and
        // under 2 in y. The player reaches the piece at x = 2 once past x = 1, and bin t at y = −4
        // once below y = −2.
        hitbox.AddComponent<BoxCollider2D>().size = new Vector2(1, 3);
        FocalPoint focalPoint = Make("FocalPoint").AddComponent<FocalPoint>();
        focalPoint.player = player;
        bag.bagUI = Make("bag", focalPoint.gameObject, 0, 20);
        for (int i = 0; i < 6; i++)
            Piece(prefabs[i % 3].name, 2 + 2 * i);
        for (int i = 0; i < 3; i++)
        {
            // The first letter of the prefab's name, "t", "b" or "a", names the bin and sets its
            // BinController type.
            string type = prefabs[i].name.Substring(0, 1);
            GameObject bin = Make("bin " + type, null, 2 + 2 * i, -4);
            bin.tag = "bin";
            bin.AddComponent<BinController>().type = type;
            bin.AddComponent<BoxCollider2D>();
        }
        ScoreController score = Make("ScoreController").AddComponent<ScoreController>();
        score.trashbag_value = 10;
        score.bottle_value = 20;
        score.apple_value = 5;
        Timer timer = Make("Timer").AddComponent<Timer>();
        timer.timeAmount = 30;
        timer.timerUI = Text("timer");
        timer.winUI = Make("win panel");
        Text("ScoreUI", timer.winUI);
        SceneManaging scenes = Make("SceneManaging").AddComponent<SceneManaging>();
        Button("menu", timer.winUI, () => scenes.SwitchScene(0));
        timer.winUI.SetActive(false);
    }

    static GameObject Piece(string name, float x = 0)
    {
        GameObject piece = Make(name, null, x, 0);
        piece.tag = "trash";
        piece.AddComponent<TrashPrefabController>().weight = 1;
        piece.AddComponent<BoxCollider2D>();
        piece.AddComponent<SpriteRenderer>();
        return piece;
    }
}
