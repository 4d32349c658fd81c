using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a first launch at the menu, built by the example, and plays typed commands.
/// </summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        foreach (Component kept in new Component[] { GirlGameConfigs.mee, RPlayer.Instance, GooglePlayManager.mee, NewUI.Instance })
            if (kept)
                Object.Destroy(kept.gameObject);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        GameManager.selectedlevel = 1;
        GameManager.selectedbike = 1;
        CheckPointController.Reset();
        UIManager.Externalload = UIManager.DefaultPage.None;
        GirlGameConfigs.PayForTest(false);
        GirlGameConfigs.no4Popups = false;
        Console.SetOut(output);
        Game.Start();
    }

    protected string Output { get { return output.ToString(); } }

    /// <summary>How many times the text was printed.</summary>
    protected int Count(string printed)
    {
        return (Output.Length - Output.Replace(printed, string.Empty).Length) / printed.Length;
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Game.Command(line);
    }

    /// <summary>From the menu to a level (2 to 15, so past no Help scene) on bike 1.</summary>
    protected static void Ride(int level)
    {
        Do("Menu OnPlayClick", "wait 0.5", "LevelSelection OnIconClick " + level, "Upgrade UsingBike 1");
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>A descendant of the named object, by child indexes.</summary>
    protected static GameObject Child(string name, params int[] path)
    {
        Transform t = Find(name).transform;
        foreach (int i in path)
            t = t.GetChild(i);
        return t.gameObject;
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static bool Interactable(string name)
    {
        return Find(name).GetComponent<Button>().interactable;
    }

    protected static string Panels()
    {
        return Game.Status();
    }
}
