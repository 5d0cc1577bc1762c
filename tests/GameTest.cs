using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh as the start does (example's scenes, frame loop and typed lines), with
/// its own empty save folder and the console captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter console = new StringWriter();
    readonly TextWriter original = Console.Out;

    protected GameTest()
    {
        Engine.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
        Application.openedURLs.Clear();
        MyGamePrefs.CameFrom = string.Empty;
        MyGamePrefs.LevelFailTimes = 0;
        MoreGamesPopupHandler.isInstallingMoreGames = false;
        UnityEngine.Random.InitState(1);
        Console.SetOut(console);
        Scenes.Register();
    }

    public void Dispose()
    {
        Console.SetOut(original);
        if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
    }

    /// <summary>What the scripts and stand-ins printed so far.</summary>
    protected string Output { get { return console.ToString(); } }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines) Program.Execute(line);
    }

    /// <summary>Splash, then the menu, as the start runs them; tutorial already done unless asked.</summary>
    protected void ToMenu(bool tutorialDone = true)
    {
        if (tutorialDone) PlayerPrefs.SetString(MyGamePrefs.IsNeedTut, "Done");
        UnityEngine.SceneManagement.SceneManager.LoadScene("Splash");
        Run("wait 5");
        Assert.True("Menu" == Engine.CurrentScene, Output);
    }

    /// <summary>From the menu, through Loading, into the fight scene of the given level (story mode).</summary>
    protected void ToGame(int level, int mode = 0)
    {
        PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, Math.Max(level, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels)));
        PlayerPrefs.SetInt(MyGamePrefs.Selected_Level, level);
        Run("call MenuManager.Check_GameMode " + mode, "call MenuManager.LoadGame", "wait 1.5");
    }

    protected static T Find<T>() where T : Component
    {
        return Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    protected static GameObject Named(string name)
    {
        return Engine.Objects.First(o => o.name == name);
    }
}
