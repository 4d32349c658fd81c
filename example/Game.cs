// Does the engine's part for a player: starts at the menu and turns typed lines into the taps,
// button presses, trigger hits and waiting that the engine would deliver.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    static readonly string[] StringPrefs = { "BMXRACERLEVELLOCKS", "BMXBIKEUNLOCKERSKEY", "VideosUnlocks", "MuteSounds", "freeResumesPurchased",
        "bmxracerhelpkey", "HelpIn", "IsPromocodeUsed", "NoAdsDone" };
    static readonly string[] IntPrefs = { "BMX_RACERCOINS", "UnlockedL" };

    public static void Start()
    {
        // The loader has to be set before LoadLevel, because the engine calls it when it loads the
        // pending level at the end of a frame. RunFrames(0) still runs max(1, 0) = 1 frame, so the
        // menu is built and woken before Start returns.
        Application.sceneLoader = Scenes.Build;
        Application.LoadLevel("Menu");
        Application.RunFrames(0);
    }

    /// <summary>One line: "object method [arg]", "wait seconds", "show object" or "prefs".</summary>
    public static void Command(string line)
    {
        // The line is split into at most three words, so the third keeps its inner spaces: "Menu
        // Open a b" gives Menu, Open and "a b".
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        // Keys that were never saved are skipped through HasKey. StringPrefs are read as strings
        // and IntPrefs as integers.
        if (words[0] == "prefs")
        {
            foreach (string key in StringPrefs)
                if (PlayerPrefs.HasKey(key))
                    Console.WriteLine("  " + key + " = " + PlayerPrefs.GetString(key));
            foreach (string key in IntPrefs)
                if (PlayerPrefs.HasKey(key))
                    Console.WriteLine("  " + key + " = " + PlayerPrefs.GetInt(key));
            return;
        }
        // "wait" with no number does not match here, so it falls through and is looked up as an
        // object named wait.
        if (words[0] == "wait" && words.Length == 2)
        {
            // The seconds are parsed in the invariant culture, so "0.5" means 0.5 s in any locale
            // and runs 0.5 / 0.02 = 25 frames.
            Application.RunFrames(float.Parse(words[1], CultureInfo.InvariantCulture));
            return;
        }
        // For show, the object name is the second word; for anything else, it is the first.
        string name = words[words[0] == "show" ? 1 : 0];
        GameObject target = GameObject.Find(name);
        if (target == null)
            Console.WriteLine("No active object named " + name);
        else if (words[0] == "show")
        {
            Vector3 p = target.transform.position;
            Console.WriteLine(target.name + " at (" + p.x + ", " + p.y + ", " + p.z + ")");
            Show(target.transform, "  ");
        }
        else
        {
            // The method name is the second word. One frame then runs, so that what the message
            // set off (a LoadLevel, or a timer that has fallen due) happens before Program prints
            // the status line.
            target.SendMessage(words[1], words.Length > 2 ? Argument(words[2]) : null);
            Application.RunFrames(0);
        }
    }

    /// <summary>
    /// int is tried before float, so "3" arrives as an int and "3.5" as a float, and Engine.Call
    /// converts either to the parameter's type. Any other text names an active object: its Collider
    /// is passed if it has one, so "Coin1 OnTriggerEnter char_anim" delivers a trigger hit.
    /// Otherwise the text itself is passed.
    /// </summary>
    static object Argument(string text)
    {
        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int whole))
            return whole;
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float number))
            return number;
        GameObject named = GameObject.Find(text);
        Collider collider = named == null ? null : named.GetComponent<Collider>();
        return collider != null ? collider : (object)text;
    }

    /// <summary>
    /// Prints the active children depth-first, two spaces deeper for each level down. A hidden
    /// child is skipped along with its whole subtree.
    /// </summary>
    static void Show(Transform t, string indent)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf)
                continue;
            Text text = child.GetComponent<Text>();
            Button button = child.GetComponent<Button>();
            Image image = child.GetComponent<Image>();
            Console.WriteLine(indent + child.name + (text != null ? " \"" + text.text + "\"" : string.Empty)
                + (button != null ? (button.interactable ? " [button]" : " [button, off]") : string.Empty)
                + (image != null ? " [image, alpha " + Math.Round(image.color.a, 2) + ", fill " + image.fillAmount + "]" : string.Empty));
            Show(child, indent + "  ");
        }
    }

    /// <summary>The scene and the panels that show.</summary>
    public static string Status()
    {
        // A panel counts only while it is active in the hierarchy, because Find skips inactive
        // objects. WatchVideoPop is checked on its own because it is not one of Scenes.Panels.
        string status = "[" + Application.loadedLevelName + "]";
        foreach (string panel in Scenes.Panels)
            if (GameObject.Find(panel) != null)
                status += " " + panel;
        if (GameObject.Find("WatchVideoPop") != null)
            status += " WatchVideoPop";
        return status;
    }
}
