// The base of the tests: each starts from an empty save and a fresh engine, and plays the game
// through example/'s scenes and commands, reading what it printed, its Texts and its panels.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "truck-test-" + Guid.NewGuid() + ".prefs");
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Localization.cLanguage = -1;
        MissionScript.currentMission = null;
        MyGameManager.playerCTruck = 0;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    /// <summary>Starts the game and waits for the main menu.</summary>
    protected void StartGame()
    {
        Host.Start();
        Play("wait 1");
    }

    /// <summary>Starts the game and a new game with the first truck.</summary>
    protected void Level()
    {
        StartGame();
        NewGame();
    }

    /// <summary>Runs commands and returns what the game printed meanwhile.</summary>
    protected string Play(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string c in commands) Host.Run(c);
        return output.ToString().Substring(from);
    }

    /// <summary>From the menu: New Game, buy the truck shown after going right n times, Play.</summary>
    protected void NewGame(int right = 0)
    {
        Play("tap ButtonNewGame", "wait 1");
        for (int i = 0; i < right; i++) Play("tap ButtonRight");
        Play("tap ButtonBuy", "tap ButtonClose", "tap ButtonPlay", "wait 1");
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    protected static bool Shown(string name) { return Find(name) != null; }

    protected static T The<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
}
