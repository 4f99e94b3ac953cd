using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is one world for the whole process, as Unity's is: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The player's side of a test: scenes open through the start's build list.</summary>
static class Play
{
    /// <summary>Opens the scene and runs its first frame, as the start does, on a fresh run's state.</summary>
    public static void Open(int index)
    {
        GameManager.Instance.canvasButtonsSeqNo = 1;
        GameManager.Instance.device_move_1 = false;
        GameManager.Instance.MoveStoneMachine = true;
        BuildList.Register();
        Host.Load(index);
        Host.Frame();
    }

    /// <summary>What the run prints.</summary>
    public static string Printed(Action run)
    {
        var before = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { run(); }
        finally { Console.SetOut(before); }
        return printed.ToString();
    }

    public static void Wait(float seconds) => Host.Run(seconds);

    public static string Tap(string name, string message) => Host.Tap(name, message);

    /// <summary>A tap that reaches its handler.</summary>
    public static void Sent(string name, string message) => Assert.StartsWith("sent", Tap(name, message));

    /// <summary>Presses, holds for the seconds, releases.</summary>
    public static void Hold(string name, string press, string release, float seconds)
    {
        Host.Press(name, press);
        Host.Run(seconds);
        Host.Release(name, release);
    }

    public static GameObject Obj(string name) => Host.Lookup(name);

    public static Vector3 At(string name) => Obj(name).transform.position;

    public static float Fill(string name) => Obj(name).GetComponent<Image>().fillAmount;

    public static bool Enabled(string button) => Obj(button).GetComponent<tk2dButton>().enabled;

    public static T Script<T>(string name) where T : Component => Obj(name).GetComponent<T>();

    /// <summary>Taps "next" and checks that LoadingScene opens the given build index.</summary>
    public static void NextLoads(string next, string message, int index)
    {
        string printed = Printed(() =>
        {
            Sent(next, message);
            Wait(0.1f);
        });
        Assert.Contains("scene 15 LoadingScene loaded", printed);
        Assert.Contains($"scene {index} ", printed);
        Assert.Equal(index, Application.loadedLevel);
    }
}
