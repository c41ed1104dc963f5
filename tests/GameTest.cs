using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts from a reset engine and empty PlayerPrefs, kept in a temporary file.
/// </summary>
public abstract class GameTest : IDisposable
{
    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".prefs"));
    }

    private readonly TextWriter standardError = Console.Error;
    /// <summary>What the game logged during the test.</summary>
    protected readonly StringWriter Log = new StringWriter();

    protected GameTest()
    {
        Console.SetError(Log);
        Engine.Reset();
        Facebook.Unity.FB.LogOut();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        UnityEngine.Random.InitState(1);
    }

    public void Dispose()
    {
        Console.SetError(standardError);
        Engine.Reset();
        foreach (var name in new[] { "GAME_OFFLINE", "ADS_VIDEO_UNWATCHED", "PLAYFAB_TITLE_DATA" })
            Environment.SetEnvironmentVariable(name, null);
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static string RightAnswer => Find<LetterLoader>().answer;

    protected static string WrongAnswer
    {
        get
        {
            var letters = Find<LetterLoader>();
            return letters.letterList.Find(l => l != letters.answer);
        }
    }

    /// <summary>Boots through the host and starts a solo game.</summary>
    protected static string Play()
    {
        Host.Boot();
        return Host.Click("Oyna");
    }

    protected static string AnswerRight(int count)
    {
        string screen = null;
        for (int i = 0; i < count; i++) screen = Host.Click(RightAnswer);
        return screen;
    }

    /// <summary>Adds the component to a new object and runs a frame, so its Start has run.</summary>
    protected static T TurnOn<T>() where T : MonoBehaviour, new()
    {
        var component = new GameObject(typeof(T).Name).AddComponent<T>();
        Engine.Step(1 / 30f);
        return component;
    }
}
