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
        Fail.failplayonce = false;
        UIManager.Externalload = UIManager.DefaultPage.None;
        Speedfind.kkdist = 0;
        GirlGameConfigs.PayForTest(false);
        Console.SetOut(output);
        Game.Start();
    }

    protected string Output { get { return output.ToString(); } }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Game.Command(line);
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static string Panels()
    {
        return Game.Status();
    }
}
