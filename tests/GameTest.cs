using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the scene that the start builds, on its own PlayerPrefs file, with the console (the
/// speaker, the ads and the log) captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string PrefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
    readonly TextWriter Console_Out = Console.Out;
    readonly StringWriter Output = new StringWriter();
    protected MainScene Scene;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", PrefsFile);
        Console.SetOut(Output);
    }

    /// <summary>
    /// Starts the game, or restarts it on the same PlayerPrefs, past the tutorial unless told otherwise,
    /// and runs its first frame.
    /// </summary>
    protected void Start(bool tutorialOver = true, Action<MainScene> beforeFirstFrame = null)
    {
        Scene = new MainScene();
        if (tutorialOver && PlayerPrefs.GetInt("Tutorial") == 0)
        {
            PlayerPrefs.SetInt("Tutorial", 2);
            Scene = new MainScene();
        }
        beforeFirstFrame?.Invoke(Scene);
        Scene.Wait(0);
    }

    /// <summary>A scene in which no ad SDK has started, so that no video is ready.</summary>
    protected static void NoVideo(MainScene scene)
    {
        scene.Find("YomobManager").SetActive(false);
        scene.Find("UnityVideo").SetActive(false);
    }

    /// <summary>What the console got since the last call.</summary>
    protected string Printed()
    {
        string _Text = Output.ToString();
        Output.GetStringBuilder().Clear();
        return _Text;
    }

    protected string TextOf(string name) => Scene.Find(name).GetComponent<Text>().text;

    protected bool Live(string name) => Host.Objects.Exists(o => o.name == name && o.activeInHierarchy);

    protected bool CanPress(string name) => Scene.Find(name).GetComponent<Button>().interactable;

    protected void TapBox(int times)
    {
        for (int i = 0; i < times; i++) Scene.Tap(1, 1);
    }

    public void Dispose()
    {
        Console.SetOut(Console_Out);
        File.Delete(PrefsFile);
    }
}
