using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one world per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world, a temporary data folder and the player's own scene
/// builders, then plays the scene as a user would.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string data = Directory.CreateTempSubdirectory("airhockey").FullName;
    private readonly StringWriter log = new StringWriter();
    private readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Host.Reset();
        Host.DataPath = data;
        UnityEngine.Random.InitState(7);
        Console.SetOut(log);
        Scenes.RegisterAll();
    }

    /// <summary>A script that threw fails the test, even where the game went on as Unity's would.</summary>
    public void Dispose()
    {
        Console.SetOut(console);
        Exception[] errors = Host.Errors.ToArray();
        Host.Reset();
        Directory.Delete(data, true);
        Assert.Empty(errors);
    }

    protected string SaveFile => Path.Combine(data, "Salvado.dat");
    protected string Scene => SceneManager.GetActiveScene().name;
    protected string Log => log.ToString();

    protected static void Wait(float seconds) => Shell.Wait(seconds);
    protected static void Frame() => Host.Frame(Shell.FrameTime);
    protected static GameObject Find(string path) => Shell.Find(path);
    protected static T Get<T>(string path) => Find(path).GetComponent<T>();
    protected static void Press(string path) => Shell.Press(path);
    protected static bool Active(string path) => Find(path).activeSelf;
}
