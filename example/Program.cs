// The host's part, played here for Unity, which is not on these machines: registers the game's
// scenes in build order, loads the first one as the player does, runs frames and takes typed
// commands from standard input as the player's taps and moves (see README.md).
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Start();
        // Commands are read until standard input ends, so a piped script runs to its last line and
        // the program then exits.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Input from a file is echoed after a prompt, so the transcript shows each command
            // above the output it caused.
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Do(line);
        }
    }

    /// <summary>A fresh start: the scenes registered in build order and the first one loaded.</summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        // Splash is the first scene that Scenes.Register adds, so index 0 opens it as the player
        // would.
        Engine.Load(0);
    }

    public static void Do(string line)
    {
        // Splitting into at most two parts keeps the spaces inside the argument: "click rate us"
        // gives the command "click" and the argument "rate us".
        var words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "wait":
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
                    Console.WriteLine("wait takes a number of seconds");
                // The seconds become a whole number of frames, rounded to the nearest. When the
                // number does not parse, seconds stays 0 and no frame runs.
                for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++) Engine.Frame();
                break;
            case "click":
                Click(arg);
                break;
            case "look":
                Look(arg);
                break;
            case "slide":
                Slide(arg);
                break;
            case "gui":
                // The press lasts exactly one frame. The name is set, one frame runs, GUI.drawn
                // then tells whether a button of that name was drawn, and the name is cleared so
                // the press does not repeat.
                GUI.pressed = arg;
                Engine.Frame();
                if (!GUI.drawn.Contains(arg)) Console.WriteLine("no on-screen button " + arg);
                GUI.pressed = null;
                break;
            case "scene":
                if (Engine.IndexOf(arg) < 0) Console.WriteLine("no scene " + arg);
                else Engine.Load(Engine.IndexOf(arg));
                break;
            case "show":
                foreach (var scene in Engine.loaded.ToList())
                {
                    Console.WriteLine("[" + scene.name + "]");
                    foreach (var root in scene.roots.ToList()) Show(root, 1);
                }
                break;
            case "prefs":
                foreach (var pref in PlayerPrefs.saved) Console.WriteLine(pref.Key + " = " + pref.Value);
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command " + words[0] + ": wait, click, look, slide, gui, scene, show, prefs");
                break;
        }
    }

    private static void Click(string name)
    {
        // Only enabled buttons count. When several share the name, the first one found wins.
        var button = Engine.Objects().Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b && b.enabled && b.name == name);
        if (!button)
        {
            Console.WriteLine("no active button " + name);
            return;
        }
        // The check walks from the button up through each parent. A CanvasGroup anywhere above it
        // that does not block raycasts refuses the click, as a tap would pass through it.
        for (var t = button.transform; t; t = t.parent)
            if (t.GetComponent<CanvasGroup>() is CanvasGroup group && !group.blocksRaycasts)
            {
                Console.WriteLine(name + " is blocked");
                return;
            }
        Engine.Call(button.onClick.Invoke);
    }

    /// <summary>The player steps up to a metre in front of the object and faces it.</summary>
    private static void Look(string name)
    {
        var target = GameObject.Find(name);
        var player = UnityEngine.Object.FindObjectOfType<Player>();
        if (!target || !player)
        {
            Console.WriteLine(player ? "nothing named " + name : "no player here");
            return;
        }
        // For a target at (0, 1, 3) the player stands at (0, 1, 2), facing +z whatever the
        // target's rotation.
        player.transform.position = target.transform.position - Vector3.forward;
        player.transform.rotation = Quaternion.LookRotation(Vector3.forward);
        // One frame runs so the player's scripts act on the new pose.
        Engine.Frame();
    }

    private static void Slide(string arg)
    {
        // The value follows the last space, so slider names may contain spaces: "loading bar 0.5"
        // sets the slider "loading bar" to 0.5. With no space, cut is -1, no slider matches and
        // the usage line prints.
        int cut = arg.LastIndexOf(' ');
        var slider = Engine.Objects().Select(g => g.GetComponent<Slider>()).FirstOrDefault(s => s && cut > 0 && s.name == arg.Substring(0, cut));
        if (!slider || !float.TryParse(arg.Substring(cut + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
            Console.WriteLine("slide takes an active slider's name and a value");
        else Engine.Call(() => slider.value = value);
    }

    private static void Show(GameObject go, int depth)
    {
        // An inactive object is skipped together with its whole subtree, because its children are
        // never visited.
        if (!go.activeSelf) return;
        // Each level of depth indents two spaces, and scene roots start at depth 1.
        var line = new string(' ', depth * 2) + go.name;
        if (go.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text) line += " \"" + text.text + "\"";
        if (go.GetComponent<Slider>() is Slider slider) line += " = " + slider.value.ToString("0.##", CultureInfo.InvariantCulture);
        if (go.GetComponent<MeshRenderer>() is MeshRenderer renderer) line += " " + renderer;
        // Every disabled component is listed by its type name, for example "(Button off)".
        foreach (var off in go.GetComponents<Behaviour>().Where(b => !b.enabled)) line += " (" + off.GetType().Name + " off)";
        Console.WriteLine(line);
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, depth + 1);
    }
}
