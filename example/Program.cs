using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start, doing the host's part and no more: it registers the build list, opens the menu and
/// reads the player's commands from standard input, one a line, until it ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        BuildList.Register();
        Host.Load(0);
        Host.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
            Command(Words(line));
    }

    /// <summary>Words split at spaces; a name with spaces is written in double quotes.</summary>
    static List<string> Words(string line)
    {
        var words = new List<string>();
        foreach (Match word in Regex.Matches(line, "\"([^\"]*)\"|(\\S+)"))
            words.Add(word.Groups[1].Success ? word.Groups[1].Value : word.Groups[2].Value);
        return words;
    }

    static void Command(List<string> words)
    {
        string verb = words.Count > 0 ? words[0] : "";
        string first = words.Count > 1 ? words[1] : "", second = words.Count > 2 ? words[2] : "";
        switch (verb)
        {
            case "": break;
            case "tap": Console.WriteLine("tap " + first + ": " + Host.Tap(first, second)); break;
            case "press": Host.Press(first, second); break;
            case "release": Host.Release(first, second); break;
            case "drag": Host.Drag(first, second); break;
            case "touch": Host.Touch(first, second); break;
            case "key" when first == "escape": Host.KeyEscape(); break;
            case "wait": Host.Run(float.Parse(first, CultureInfo.InvariantCulture)); break;
            case "show": Show(Host.Lookup(first)); break;
            case "load":
                Host.Load(int.Parse(first));
                Host.Frame();
                break;
            default: Console.WriteLine("unknown command: " + string.Join(" ", words)); break;
        }
    }

    static void Show(GameObject shown) => Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
        "{0}: active {1}, position {2}, fill {3:F3}, text \"{4}\", renderer {5}, button {6}",
        shown.name, shown.activeSelf, shown.transform.position, shown.GetComponent<Image>().fillAmount,
        shown.GetComponent<Text>().text, shown.GetComponent<SpriteRenderer>().enabled, shown.GetComponent<tk2dButton>().enabled));
}
