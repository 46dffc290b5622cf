// The host's part, which Unity plays on the phone: it loads Home, runs frames of 0.02 s on typed
// lines, one command a line, and prints the screen after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Start();
        Console.WriteLine(Screen());
        string line;
        while (!Player.quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            Console.WriteLine(Run(line.Trim()));
        }
    }

    /// <summary>Loads Home and runs its first frame. The phones showed "{0:C0}" in en-US.</summary>
    public static void Start()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-US");
        Scenes.Register();
        Player.Load("Home");
        Player.Frame();
    }

    /// <summary>
    /// tap NAME, hold NAME SECONDS, key Escape, trigger (the Cardboard trigger), wait SECONDS.
    /// A scene loaded on the way shows after its first frame.
    /// </summary>
    public static string Run(string line)
    {
        string[] word = line.Split(' ');
        string scene = Application.loadedLevelName;
        switch (word[0])
        {
            case "tap":
                Touch(word[1], true);
                Touch(word[1], false);
                GameObject go = GameObject.Find(word[1]);
                Button button = go ? go.GetComponent<Button>() : null;
                if (button && button.enabled) button.onClick.Invoke();
                Player.Frame();
                break;
            case "hold":
                Touch(word[1], true);
                Wait(float.Parse(word[2], CultureInfo.InvariantCulture));
                Touch(word[1], false);
                break;
            case "key":
                Player.Press((KeyCode)Enum.Parse(typeof(KeyCode), word[1]));
                Player.Frame();
                break;
            case "trigger":
                Cardboard.SDK.Triggered = true;
                Player.Frame();
                Cardboard.SDK.Triggered = false;
                break;
            case "wait":
                Wait(float.Parse(word[1], CultureInfo.InvariantCulture));
                break;
            default:
                return "unknown command: " + line;
        }
        if (scene != Application.loadedLevelName) Player.Frame();
        return Screen();
    }

    /// <summary>The scene's name and the text of every active Text, in order.</summary>
    public static string Screen()
    {
        return Application.loadedLevelName + ": " + string.Join(" | ", UnityEngine.Object.FindObjectsOfType<Text>().Select(t => t.text));
    }

    private static void Touch(string name, bool down)
    {
        GameObject go = GameObject.Find(name);
        if (!go) return;
        if (down) foreach (IPointerDownHandler h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData());
        else foreach (IPointerUpHandler h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData());
    }

    private static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Player.frameLength) && !Player.quit; i++)
        {
            Player.Frame();
        }
    }
}
