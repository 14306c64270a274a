using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>What the tests share: a clean start, lookups, clicks, and the first level after its
/// curtain.</summary>
static class Game
{
    public static void Open(string scene)
    {
        Host.Open(scene);
        PlayerPrefs.DeleteAll();
        Idnet.I.Logout();
        Screen.SetResolution(960, 600, false);
        req.levelLog = req.pointsLog = req.bestLog = req.nivele = req.puncte = req.best = req.retain = req.alreadyview = 0;
    }

    /// <summary>The play scene, stepped past its 2.5 s curtain.</summary>
    public static void Level(string scene = "scena_01")
    {
        Open(scene);
        Scenes.Scena01();
        Host.Step(151);
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static react Hud => Get<react>("points");
    public static fps Player => GameObject.Find("Capsule").transform.Find("Capsule_GameObject").GetComponent<fps>();
    public static AudioClip LastSound => Get<AudioSource>("sounder").lastOneShot;

    public static void Click(int button)
    {
        Host.PressMouse(button);
        Host.ReleaseMouse(button);
        Host.Step();
    }

    /// <summary>Gives each of the bank's clips a blank clip named after its field, as the
    /// scene's sound assets would.</summary>
    public static sunete Clips(sunete bank)
    {
        foreach (FieldInfo field in typeof(sunete).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(bank, new AudioClip { name = field.Name });
        return bank;
    }

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }
}
