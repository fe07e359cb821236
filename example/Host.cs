// Example host: does the Unity player's part. It builds each scene's objects in code and takes typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the Unity player's part in text. Each scene name maps to a builder method that creates
/// that scene's objects and wires their scripts together. Load replaces the engine's live object
/// list and this class's button table with a freshly built scene, then runs Awake and Start on it.
/// Command either holds the keys named in its first word for a number of engine frames, or clicks
/// an active button by its exact name and then follows any quit or scene change the click asked
/// for. Show prints the active objects as one line each.
/// </summary>
public class Host
{
    public static string scene;
    /// <summary>
    /// Maps each button object to its click handler. Load clears it together with the scene, and
    /// Show and Command look buttons up here, so an object is clickable only if it is in this
    /// table.
    /// </summary>
    static Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action>();
    static Dictionary<string, Action> scenes = new Dictionary<string, Action>
    {
        { "StartScene", StartScene }, { "MainScene", MainScene }, { "ScoreScene", ScoreScene }, { "MiniGame", MiniGame }
    };

    public static void Main(string[] args)
    {
        // With no argument the program opens StartScene. If the name is unknown, scene stays null
        // and the loop below never runs.
        string line = args.Length > 0 ? args[0] : "StartScene";
        Console.WriteLine(Load(line) ? Show() : "no scene " + line);
        while (scene != null && !Application.quitting && (line = Console.ReadLine()) != null)
            Console.WriteLine(Command(line));
    }

    public static bool Load(string name)
    {
        // Cleared first so that a request left over from an earlier click cannot load a second
        // scene. An unknown name returns false before anything is cleared, so the current scene
        // stays usable.
        SceneManager.requested = null;
        if (!scenes.TryGetValue(name, out Action build)) return false;
        scene = name;
        // GameObject constructors add themselves to Engine.objects, so the list must be emptied
        // before build runs. Init comes after build so that every component of the new scene
        // exists when Awake and Start are called.
        Engine.objects.Clear();
        buttons.Clear();
        build();
        Engine.Init();
        return true;
    }

    public static string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Matched against the whole line rather than the first word, and only among active
        // buttons, so a hidden button such as Continue answers "no button".
        GameObject button = buttons.Keys.FirstOrDefault(b => b.name == line && b.activeSelf);
        // A frame count takes precedence over a button with the same name.
        if (words.Length == 2 && int.TryParse(words[1], out int frames))
        {
            // Every KeyCode whose name appears in the upper-cased first word is held. For example,
            // "wd 10" holds W and D for 10 frames, while "- 60" holds nothing and only lets time
            // pass. Keys are released afterwards, so they never carry over to the next command.
            Input.held = Enum.GetValues<KeyCode>().Where(k => words[0].ToUpper().Contains(k.ToString())).ToHashSet();
            for (int i = 0; i < frames; i++) Engine.Frame();
            Input.held.Clear();
        }
        else if (button == null)
            return "no button " + line + " here";
        else
        {
            buttons[button]();
            // Quitting is checked before any scene request, so a click that does both only quits.
            if (Application.quitting) return "bye";
            // A click only records the scene it wants. The load happens here, after the handler
            // has returned, so the old scene is not cleared while its handler is still running.
            if (SceneManager.requested != null && !Load(SceneManager.requested)) return "no scene " + SceneManager.requested;
        }
        return Show();
    }

    public static string Show()
    {
        StringBuilder sb = new StringBuilder("[" + scene + "]");
        // Objects are listed in creation order. Objects switched off with SetActive(false) are
        // left out.
        foreach (GameObject go in Engine.objects.Where(o => o.activeSelf))
        {
            if (go.GetComponent<Text>() != null) sb.Append("\n" + go.name + ": " + go.GetComponent<Text>().text);
            if (go.GetComponent<Image>()?.enabled == true) sb.Append("\nimage " + go.name);
            if (buttons.ContainsKey(go)) sb.Append("\nbutton " + go.name);
            // The camera has no collider, so it is listed through its controller.
            if (go.GetComponent<Collider>() != null || go.GetComponent<CameraController>() != null)
                sb.Append("\n" + go.name + " at " + go.transform.position);
            // Appended to the position line above it, because every object built here with a
            // Rotator also has a Collider. This gives lines such as "PickUp0 at (0.00, 0.00, 2.00)
            // turned …".
            if (go.GetComponent<Rotator>() != null) sb.Append(" turned " + go.transform.eulerAngles);
        }
        return sb.ToString();
    }

    static GameObject Button(string name, Action click)
    {
        GameObject button = new GameObject(name);
        buttons[button] = click;
        return button;
    }

    static Text Text(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static GameObject Banner(string name, GameObject canvas)
    {
        GameObject banner = Child(name, canvas);
        // Each banner starts with its image off. Once something calls Play and a second of frames
        // has passed, the end event is sent up from the banner to the canvas.
        banner.AddComponent<Image>().enabled = false;
        banner.AddComponent<Animation>().endEvent = "OnShowContinuebtn";
        return banner;
    }

    static GameObject Ball()
    {
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        GameObject camera = new GameObject("Main Camera");
        // The camera starts 10 up and 10 behind the ball, which is at the origin. The tests expect
        // this z gap of -10 to hold while the ball moves.
        camera.transform.position = new Vector3(0, 10, -10);
        camera.AddComponent<CameraController>().player = player;
        return player;
    }

    // in a row ahead of the ball, so that holding W collects them
    static GameObject PickUp(int i)
    {
        GameObject pickUp = new GameObject("PickUp" + i);
        // PickUp0 sits at z 2 and PickUp7 at z 9, one unit apart. The engine counts a distance
        // under 1 as an overlap, so the ball meets each one in turn as it rolls forward.
        pickUp.transform.position = new Vector3(0, 0, 2 + i);
        pickUp.AddComponent<Rotator>();
        pickUp.AddComponent<Collider>();
        return pickUp;
    }

    static void StartScene()
    {
        StarUI ui = new GameObject("StartUI").AddComponent<StarUI>();
        Button("Start", ui.OnStartbtn);
        Button("Quit", ui.OnQuitbtn);
        new GameObject("IconPreview").AddComponent<IconPreview>().icons = new[] { new Sprite(), new Sprite(), new Sprite() };
    }

    static void MainScene()
    {
        GameObject player = Ball();
        player.AddComponent<keyInput>();
        playerController pc = player.AddComponent<playerController>();
        pc.speed = 10;
        scoreSystem ss = new GameObject("scoreSystem").AddComponent<scoreSystem>();
        ss.scoreUI = Text("Score");
        ss.TimeUI = Text("Time");
        ss.pc = pc;
        GameObject canvas = new GameObject("Canvas");
        ss.completeUI = Banner("Complete", canvas);
        ss.breakrecordUI = Banner("BreakRecord", canvas);
        StartUImsg startUImsg = canvas.AddComponent<StartUImsg>();
        startUImsg.pc = pc;
        startUImsg.ss = ss;
        canvas.AddComponent<uimsg>().continuebtn = Button("Continue", ss.OnScoreSencebtn);
        // The intro's animator state ends after one second of frames, which is 50 at the fixed
        // 0.02 step. It then calls the FSMonExit behaviour with the listed message names. The
        // tests find the ball still after 45 held frames and moving after 55.
        Child("Intro", canvas).AddComponent<Animator>().behaviours.Add(new FSMonExit { OnExitMessages = new[] { "startuimsg" } });
        // All eight pick-ups share the one score system. The round test expects a score of 8 once
        // all of them are collected.
        for (int i = 0; i < 8; i++) PickUp(i).AddComponent<PickUp>().ss = ss;
    }

    static void ScoreScene()
    {
        rankingList ranking = new GameObject("rankingList").AddComponent<rankingList>();
        ranking.listScore = new List<GameObject>();
        for (int i = 1; i <= 10; i++)
        {
            GameObject row = new GameObject("Row" + i);
            // Each row gets three children before its Rank child, so the Text sits fourth. The
            // tests find it by the name Rank plus the row number.
            for (int j = 0; j < 3; j++) Child("Row" + i, row);
            Child("Rank" + i, row).AddComponent<Text>();
            ranking.listScore.Add(row);
        }
        scoreScenemsg msg = new GameObject("scoreScenemsg").AddComponent<scoreScenemsg>();
        Button("Restart", msg.OnReStartbtn);
        Button("Quit", msg.OnQuitbtn);
    }

    static void MiniGame()
    {
        // MiniGame uses the other controller class and has no keyInput or score system. Its twelve
        // pick-ups carry only the "Pick Up" tag, with no PickUp component.
        PlayerController pc = Ball().AddComponent<PlayerController>();
        pc.speed = 10;
        pc.countText = Text("CountText");
        pc.winText = Text("WinText");
        for (int i = 0; i < 12; i++) PickUp(i).tag = "Pick Up";
    }
}
