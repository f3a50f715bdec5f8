/*
 * Turns one typed line into a scene action and a text reply. Run splits the line into a command, a
 * path and the rest, finds the target through Find, and acts on it. It then answers with Panels,
 * unless the command returned its own text. Find throws for an unknown path, so a bad path ends
 * Run with an exception message instead of a reply. Show walks the UI tree depth first to print
 * what is visible.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The typed commands: each does what the player or the engine would, and answers with what
/// shows.
/// </summary>
public static class Commands
{
    /// <summary>
    /// One simulated frame at 30 frames a second, so "frames 10" advances a third of a second.
    /// </summary>
    public const float FrameTime = 1.0f / 30;

    public static string Run(string line)
    {
        // The line is split into at most three parts, so the third keeps its spaces: "type
        // UI/a/label Hello world" gives the path UI/a/label and the text "Hello world".
        string[] words = line.Trim().Split(new char[] { ' ' }, 3);
        string arg = words.Length > 2 ? words[2] : null;
        switch (words[0])
        {
            case "click":
                string[] call = arg.Split(new char[] { ' ' }, 2);
                object value = call.Length > 1 ? call[1] : null;
                bool flag;
                int number;
                // The argument becomes a bool, else an int, else stays a string: "click P OnSelect
                // 2" sends the int 2, "true" sends a bool, and "abc" sends the string.
                if (call.Length > 1 && bool.TryParse(call[1], out flag))
                    value = flag;
                else if (call.Length > 1 && int.TryParse(call[1], out number))
                    value = number;
                Find(words[1]).SendMessage(call[0], value, SendMessageOptions.RequireReceiver);
                break;
            case "trigger":
                Find(words[1]).SendMessage("OnTriggerEnter");
                break;
            case "frames":
                // The loop stops early once a step asks to quit.
                for (int i = int.Parse(words[1]); i > 0 && !Engine.quitRequested; i--)
                    Engine.Step(FrameTime);
                break;
            case "key":
                // Returns at once, because the press only acts on the next frame and the panels
                // would not have changed yet.
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                return "key " + words[1] + " for the next frame";
            case "touch":
                Engine.Touch(Vector2.zero);
                return "touch for the next frame";
            case "type":
                // With no text after the path, the label is cleared.
                Find(words[1]).GetComponent<UILabel>().text = arg ?? "";
                break;
            case "slide":
                Find(words[1]).GetComponent<UISlider>().value = float.Parse(arg, CultureInfo.InvariantCulture);
                break;
            case "open":
                Find(words[1]).SetActive(true);
                break;
            case "close":
                Find(words[1]).SetActive(false);
                break;
            case "show":
                StringBuilder text = new StringBuilder();
                Show(Find("UI").transform, "", text);
                return text.ToString().TrimEnd();
            case "quit":
                Application.Quit();
                return "quit";
            default:
                return "commands: click PATH METHOD [ARG], trigger PATH, frames N, key NAME, touch, type PATH TEXT, slide PATH VALUE, open PATH, close PATH, show, quit";
        }
        return Engine.quitRequested ? "quit" : Panels();
    }

    /// <summary>
    /// An object by path from a root, active or not.
    /// </summary>
    public static GameObject Find(string path)
    {
        GameObject go = Engine.Find(path);
        if (go == null)
            throw new ArgumentException("no object " + path);
        return go;
    }

    /// <summary>
    /// The active panels under UI.
    /// </summary>
    public static string Panels()
    {
        StringBuilder text = new StringBuilder("panels:");
        Transform ui = Find("UI").transform;
        // Only direct children of UI are listed, judged by their own active flag, so a panel
        // counts even if some of its contents are hidden.
        for (int i = 0; i < ui.childCount; i++)
            if (ui.GetChild(i).gameObject.activeSelf)
                text.Append(" " + ui.GetChild(i).name);
        return text.ToString();
    }

    static void Show(Transform t, string indent, StringBuilder text)
    {
        // An inactive object hides its whole subtree, so nothing below it is printed.
        if (!t.gameObject.activeInHierarchy)
            return;
        UILabel label = t.GetComponent<UILabel>();
        UISprite sprite = t.GetComponent<UISprite>();
        UISlider slider = t.GetComponent<UISlider>();
        // A label shows its text in quotes, else a sprite shows its sprite name in brackets, else
        // a slider shows its value; each level of depth adds two spaces.
        text.AppendLine(indent + t.name + (label != null ? " \"" + label.text + "\"" : sprite != null ? " [" + sprite.spriteName + "]"
            : slider != null ? " " + slider.value.ToString(CultureInfo.InvariantCulture) : ""));
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i), indent + "  ", text);
    }
}
