using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one static world: one test at a time, each on a fresh world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game from level 0 through the example's builders and typed actions, as a player would.
/// </summary>
static class Play {

    // A fresh world, played up to the start of the given level with these choices.
    public static void To(int level, string flavour = "Banana", string colour = "Red") {
        string[] zones = flavour == "Banana" ? new[] { "rect", "rect2" } : flavour == "PineApple" ? new[] { "rect", "rect1" } : new[] { "rect3", "rect5" };
        string[][] steps = {
            new[] { "wait 4.6", "click btnPlay" },
            new[] { "wait 2.1" },
            new[] { "click CupBtn", "wait 0.6", "click NextBtn" },
            new[] { "click " + flavour + "Btn", "click NextBtn" },
            new[] { "wait 3.1", "drag Knife " + zones[0], "drag Knife " + zones[1], "wait 1.1" },
            new[] { "click " + colour + "Btn", "wait 3.1", "click dkn", "drag Bottle rect", "wait 5.8", "drag Bottle rect1", "wait 5.8",
                "drag Bottle rect2", "wait 5.8", "drag Bottle rect3", "wait 5.8", "click next" },
            new[] { "click Freser", "drag Tray rect", "wait 1.1", "click door", "wait 4.1", "click Freser", "wait 1.6", "click Next" },
            new[] { "wait 4.1", "drag Fruit rect", "wait 3.4", "drag Ice rect", "wait 3.4", "click NextButton" },
            new[] { "wait 2.7", "hold Handle 5.2", "click NextButton" },
            new[] { "hold PressBtn 4", "click NextButton" },
        };
        Levels.Start();
        foreach (string[] step in steps.Take(level)) {
            Do(step);
            Do("wait 0.1");
        }
        Assert.Equal(level, Application.loadedLevel);
    }

    public static void Do(params string[] actions) => Array.ForEach(actions, Player.Do);

    public static Transform At(string name) => GameObject.Find(name).transform;

    public static tk2dSprite Sprite(string name) => GameObject.Find(name).GetComponent<tk2dSprite>();

    public static bool On(string name) => GameObject.Find(name).GetComponent<tk2dButton>().enabled;

    // Where the last log line that holds the text stands, or -1.
    public static int Logged(string text) => Engine.Log.FindLastIndex(line => line.Contains(text));
}
