// The start: does the engine's part for the game's scripts, as the Unity player would on a phone:
// the build's scenes and what each holds, the frames, and the player's taps, keys and aim, read as
// commands from standard input. Usage: dotnet run --project example [-- SCENE]
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Play
{
    public static readonly string[] Scenes =
    {
        "splash", "main menui", "Mission1", "Mission2", "Mission3", "Mission4", "Mission5",
        "Mission6", "Mission7", "Mission8", "Mission9", "Mission10", "myScene",
    };

    const float FrameLength = 0.02f;

    // Seconds since the start.
    public static float Clock;

    public static void Main(string[] args)
    {
        Begin(args.Length > 0 ? args[0] : "splash", "PlayerPrefs.txt");
        Console.WriteLine(Status());
        string line;
        while (!Engine.Quitting && (line = Console.ReadLine()) != null)
        {
            Command(line);
            Console.WriteLine(Status());
        }
        PlayerPrefs.Save();
    }

    public static void Begin(string scene, string prefsFile)
    {
        Clock = 0;
        Engine.Reset(Scenes, Build, prefsFile, scene);
    }

    // wait SECONDS | click METHOD | key KEY | aim NAME | show
    public static void Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            for (int n = (int)MathF.Round(seconds / FrameLength); n > 0 && !Engine.Quitting; n--)
                Frame();
        }
        else if (words[0] == "click")
            Click(arg);
        else if (words[0] == "key" && Enum.TryParse(arg, true, out KeyCode key))
        {
            Engine.Press(key);
            Frame();
        }
        else if (words[0] == "aim")
            Aim(arg);
        else if (words[0] != "show" && words[0] != "")
            Console.WriteLine("unknown command: " + line);
    }

    static void Frame()
    {
        Engine.Frame(FrameLength);
        Clock += FrameLength;
    }

    // A tap on the UI button that calls the canvas's public method of that name.
    static void Click(string method)
    {
        foreach (MonoBehaviour script in GameObject.Find("Canvas").GetComponents<MonoBehaviour>())
            if (script.GetType().GetMethod(method, Type.EmptyTypes) != null)
            {
                Engine.Send(script, method);
                Frame();
                return;
            }
        Console.WriteLine("no button " + method);
    }

    // Turns the player toward the named object, as the phone's tilt or touch would.
    static void Aim(string name)
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player"), target = GameObject.Find(name);
        if (player == null || target == null)
            Console.WriteLine("cannot aim at " + name);
        else
            player.transform.rotation = Quaternion.LookRotation(target.transform.position - player.transform.position, Vector3.up);
    }

    public static string Status()
    {
        StringBuilder s = new StringBuilder();
        s.AppendFormat(CultureInfo.InvariantCulture, "t={0:F2} scene={1} state={2}\n  shown:", Clock, Application.loadedLevelName, GameManager.Instance.mainstate);
        FieldInfo[] fields = typeof(GUIManager).GetFields();
        foreach (FieldInfo f in fields)
            if (f.GetValue(GUIManager.Instance) is GameObject panel && panel.activeSelf)
                s.Append(' ').Append(f.Name);
        s.Append("\n  texts:");
        foreach (FieldInfo f in fields)
            if (f.GetValue(GUIManager.Instance) is Text text && text.text != "")
                s.Append(' ').Append(f.Name).Append('=').Append(text.text);
        foreach (string name in new[] { "Deer1", "Deer2" })
        {
            GameObject deer = GameObject.Find(name);
            if (deer != null)
                s.Append($"\n  {name} at {deer.transform.position} DeerState {deer.GetComponent<Animator>().GetInteger("DeerState")} health {deer.GetComponent<DeerAI>().health}");
        }
        return s.ToString();
    }

    static void Build(string scene)
    {
        if (scene == "splash" || scene == "myScene")
            Canvas();
        if (!scene.StartsWith("Mission"))
            new GameObject("GameManager").AddComponent<GameManager>();
        if (scene.StartsWith("Mission") || scene == "myScene")
            Mission();
    }

    // The UI: each GameObject and Text of GUIManager is a child named after its field, hidden but
    // for the mission locks and the gun buttons; the canvas lives through every scene load.
    static void Canvas()
    {
        GameObject canvas = new GameObject("Canvas");
        GUIManager gui = canvas.AddComponent<GUIManager>();
        foreach (FieldInfo f in typeof(GUIManager).GetFields())
            if (f.FieldType == typeof(GameObject) || f.FieldType == typeof(Text))
            {
                GameObject panel = Make(f.Name, "Untagged", Vector3.zero, canvas);
                panel.SetActive(f.Name.StartsWith("unLock") || f.Name.StartsWith("buy"));
                f.SetValue(gui, f.FieldType == typeof(Text) ? panel.AddComponent<Text>() : panel);
            }
        canvas.AddComponent<LevelManager>();
        canvas.AddComponent<ScoreManager>();
        SoundManager sound = canvas.AddComponent<SoundManager>();
        sound.s1 = new[] { Sound(canvas, "shot"), Sound(canvas, "deer") };
        sound.m1 = new[] { Sound(canvas, "music") };
        sound.click = Sound(canvas, "click");
        canvas.AddComponent<AdsManager>();
        canvas.AddComponent<zoommanager>().Slider = Make("Slider", "Untagged", Vector3.zero, canvas).AddComponent<Slider>();
        canvas.AddComponent<DontDestroyOnLoadCanvas>();
    }

    // The player stands at the origin looking along +z, inside the trigger where an attacking
    // deer gets him; the deer graze ahead, Deer1 to the left and Deer2 further off to the right.
    static void Mission()
    {
        Make("Player", "Player", new Vector3(0, 1.6f, 0)).AddComponent<GunHanddle>();
        Make("Targets", "Untagged", Vector3.zero).AddComponent<Targets>().Target = 2;
        Collider attack = Make("GetAttack", "GetAttack", Vector3.zero).AddComponent<Collider>();
        attack.radius = 4;
        attack.isTrigger = true;
        Deer("Deer1", "WildDeer", -1, 0);
        Deer("Deer2", "WildDeerAttack", 1, 20);
    }

    // Points a..j on the ground as (x, z), mirrored by side and pushed back by depth: a patrol
    // with sharp turns at a and c, and a flee loop far off to the side; k lies inside the
    // GetAttack trigger.
    static void Deer(string name, string tag, int side, float depth)
    {
        float[,] points = { { 10, 40 }, { 30, 40 }, { 50, 44 }, { 30, 44 }, { 100, 0 }, { 120, 0 }, { 140, -10 }, { 130, -30 }, { 110, -30 }, { 100, -15 } };
        GameObject deer = Make(name, tag, new Vector3(20 * side, 0, 42 + depth));
        deer.AddComponent<Animator>();
        deer.AddComponent<Collider>().radius = 1;
        Make("Head", "Head", deer.transform.position + new Vector3(0, 1.5f, 1.2f), deer).AddComponent<Collider>().radius = 0.4f;
        DeerAI ai = deer.AddComponent<DeerAI>();
        ai.blood = Make("Blood", "Untagged", deer.transform.position, deer);
        ai.blood.SetActive(false);
        for (int i = 0; i < 10; i++)
            typeof(DeerAI).GetField("point" + (char)('a' + i)).SetValue(ai,
                Make(name + " " + (char)('a' + i), "Untagged", new Vector3(points[i, 0] * side, 0, points[i, 1] + depth)));
        ai.pointk = Make(name + " k", "Untagged", new Vector3(0, 0, 2));
        ai.iswalking = true;
        ai.speed = 10;
        ai.backtoWalk = tag == "WildDeer";
    }

    static GameObject Make(string name, string tag, Vector3 position, GameObject parent = null)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.position = position;
        if (parent != null)
            g.transform.SetParent(parent.transform);
        return g;
    }

    static AudioSource Sound(GameObject canvas, string name) =>
        Make(name, "Untagged", Vector3.zero, canvas).AddComponent<AudioSource>();
}
