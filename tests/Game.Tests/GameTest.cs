using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new world for each test: the engine emptied, the game's static state back to its start and
/// the profile kept in a folder of the test's own.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected const float Frame = 1f / 60f;
    readonly string dataPath = Directory.CreateTempSubdirectory("game-test").FullName;

    protected GameTest()
    {
        Host.Reset();
        Application.persistentDataPath = dataPath;
        ExitGame.isPause = false;
        MenuGoTo.Pause = false;
        MenuPickCounter.showGlitch = false;
        fullscreenscr.full = false;
        Timer.timer = 0;
    }

    public void Dispose()
    {
        Host.Reset();
        Directory.Delete(dataPath, true);
    }

    protected static GlobalCont Profile() => Make<GlobalCont>("GlobalCont");

    protected static T Make<T>(string name = null) where T : Component => new GameObject(name ?? typeof(T).Name).AddComponent<T>();

    /// <summary>Still in scene from after the given seconds, and in scene to a tenth of a second later.</summary>
    protected static void AssertLoads(string from, float seconds, string to)
    {
        Host.Run(seconds);
        Assert.Equal(from, SceneManager.GetActiveScene().name);
        Host.Run(0.1f);
        Assert.Equal(to, SceneManager.GetActiveScene().name);
    }

    /// <summary>An audio source with a clip of one second, so that Play shows in isPlaying.</summary>
    protected static AudioSource Sound()
    {
        AudioSource source = Make<AudioSource>("sound");
        source.clip = AudioClip.Create("clip", 44100, 1, 44100, false);
        return source;
    }
}
