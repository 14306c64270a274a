// The start: plays the engine's part for one round of the game, as a fresh guest. It builds each
// scene's objects when the game loads it, steps frames, presses keys, delivers contacts and prints
// what the game shows, and ends when the game asks for "main_menu".
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static void Hud(string step)
    {
        float life = GameObject.Find("00_slider_life").GetComponent<RectTransform>().sizeDelta.x;
        Console.WriteLine($"{step}: points {Text("banner_points_text")}, life bar {life}, kills {Text("00_text_number_kills")}, " +
            $"time {Text("03_text_time_hou")}:{Text("03_text_time_min")}:{Text("03_text_time_sec")}, hint \"{Text("01_text_indications")}\"");
    }

    static void Until(string scene)
    {
        // A level change takes effect only at the end of a stepped frame. The loop stops after
        // 2000 frames, so a game that never reaches the scene ends the run with the exception
        // below instead of looping forever.
        for (int i = 0; i < 2000 && Application.loadedLevelName != scene; i++) Host.Step();
        Console.WriteLine("scene: " + Application.loadedLevelName);
        if (Application.loadedLevelName != scene) throw new Exception("the game did not load " + scene);
    }

    public static void Main()
    {
        Host.Open("nivs");
        // Host.Open leaves the scene empty, so each scene's builder is called right after the
        // scene is entered and before the next Step, which lets the scripts' Start calls find the
        // objects.
        Scenes.Nivs();
        Host.Step();
        // This lists the numbers of the Button_ objects that Find still returns after one frame,
        // although Nivs built all eight.
        var shown = Enumerable.Range(1, 8).Where(i => GameObject.Find("Button_" + i) != null);
        Console.WriteLine("level buttons shown: " + string.Join(", ", shown));
        GameObject.Find("levels").GetComponent<levAccessing>().goto_1();
        Until("lev_01");

        Scenes.Lev01();
        Until("scena_01");

        Scenes.Scena01();
        GameObject player = GameObject.Find("Capsule");
        Host.Step(151);
        Hud("after the curtain");
        Host.Press(KeyCode.W);
        Host.Step(60);
        Host.Release(KeyCode.W);
        // Input is cleared at the end of every frame, so the W press lasts one frame. This extra
        // Step is the frame on which the key-up is seen.
        Host.Step();
        Console.WriteLine("player after holding W: " + player.transform.position);
        Scenes.Touch("coin_pick", player);
        Host.Step(5);
        Hud("coin");
        Scenes.Touch("weapon", player, "OnTriggerStay");
        Host.Step();
        Hud("enemy hit");
        Host.PressMouse(0);
        Host.Step();
        // The mouse press was cleared after the frame above, so this release is delivered on the
        // next Step, inside the loop below.
        Host.ReleaseMouse(0);
        GameObject sword = GameObject.Find("spadaContact");
        // This waits at most 50 frames for the sword's tag to become "sp_1" before touching the
        // enemy with the sword's collider.
        for (int i = 0; i < 50 && sword.tag != "sp_1"; i++) Host.Step();
        Scenes.Touch("enemy", sword);
        Host.Step(10);
        Console.WriteLine("enemy moved to " + GameObject.Find("enemy").transform.position);
        Hud("enemy killed");
        Scenes.Touch("exit", player);
        Host.Step(30);
        Hud("level exit");
        Until("save");

        Scenes.Save();
        Host.Step(2);
        Console.WriteLine($"results: {Text("log_data_0")}, level {Text("log_data_2")}, points {Text("log_data_3")}, best {Text("log_data_4")}");
        GameObject.Find("results").GetComponent<exchange>().laMenu();
        Until("main_menu");
    }
}
