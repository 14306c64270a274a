// The host's part of the scenes the start plays: the objects, with the names and components the
// scripts look up. Scenes are engine assets and are not written; these builders stand in for them,
// and the tests build their scenes with them too.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static GameObject Make(string name, params Type[] types) => new GameObject(name, types);

    public static GameObject Child(GameObject parent, string name, params Type[] types)
    {
        GameObject child = Make(name, types);
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(0, 0, 0);
        return child;
    }

    /// <summary>Delivers a contact of other's collider to the named object, as physics would.</summary>
    public static void Touch(string name, GameObject other, string message = "OnTriggerEnter") =>
        GameObject.Find(name).SendMessage(message, other.GetComponent<Collider>());

    static void Panel(string name, float width, float height) =>
        Make(name, typeof(RectTransform)).GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);

    /// <summary>Level select: the progress mirror, the level buttons and their handler.</summary>
    public static void Nivs()
    {
        Make("data", typeof(get_data));
        Make("levels", typeof(levAccessing));
        for (int i = 1; i <= 8; i++) Make("Button_" + i);
    }

    /// <summary>A level's lead-in, which jumps to the level itself.</summary>
    public static void Lev01() => Make("lead_in", typeof(gotolev)).GetComponent<gotolev>().destination = "scena_01";

    /// <summary>The results screen.</summary>
    public static void Save()
    {
        Make("results", typeof(exchange));
        Make("submit_score");
        Make("Button_achievements");
        foreach (string name in new[] { "log_data_0", "log_data_2", "log_data_3", "log_data_4" }) Make(name, typeof(Text));
    }

    /// <summary>The first level: the player, the HUD, a coin, one small enemy and the exit.</summary>
    public static void Scena01()
    {
        GameObject player = Make("Capsule", typeof(Rigidbody), typeof(Collider));
        player.tag = "ego";
        player.transform.position = new Vector3(0, 1, 0);
        GameObject view = Child(player, "Capsule_GameObject", typeof(AudioSource), typeof(fps));
        Child(player, "spadaContact", typeof(Collider)).transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        Child(player, "SenseB", typeof(Trg));
        Child(view, "SenseF", typeof(Prg));

        Make("Camera", typeof(MainMenu)).GetComponent<MainMenu>().startFade = 1;
        Make("points", typeof(react));
        Make("sounder", typeof(AudioSource), typeof(sunete));
        Make("morti", typeof(counting));
        Make("logo", typeof(logo));
        Make("bulearca", typeof(Animator));
        foreach (string name in new[] { "plane_umbra", "cont3", "urma", "Medieval_Scimitar", "magicShoot",
                     "laser_sword", "War_Hammer_ego", "Pl2_cap_1", "Pl2_cap_2", "00_life", "01_munitie", "02_laser" })
            Make(name);
        Make("hallo", typeof(RectTransform));
        foreach (string name in new[] { "00_text_life", "01_text_gloante", "01_text_gloante_count", "02_text_laser",
                     "03_text_time_hou", "03_text_time_min", "03_text_time_sec", "00_comenzi_fullscreen",
                     "00_comenzi_fullscreen_out", "banner_points_text", "00_text_number_kills", "01_text_indications" })
            Make(name, typeof(Text));
        foreach (string name in new[] { "00_slider_life", "01_slider_gloante", "02_slider_laser" }) Panel(name, 300, 20);
        foreach (string name in new[] { "00_kills", "01_indications", "01_cadru_indications", "01_slider_menu", "01_onPause" })
            Panel(name, 400, 100);

        GameObject coin = Make("coin");
        coin.transform.position = new Vector3(3, 1, -3);
        Child(coin, "coin_pick", typeof(pick_coin));

        GameObject enemy = Make("enemy", typeof(Rigidbody), typeof(Collider), typeof(enn_pawns_mini_react));
        enemy.transform.position = new Vector3(0, 1, -8);
        Child(Child(enemy, "CapsuleAnim"), "micro_orc_2", typeof(Animator));
        Child(Child(enemy, "mover", typeof(enn_pawns_mini_move)), "coll1", typeof(env_contact));
        Child(enemy, "weapon", typeof(arma_pawns));
        for (int k = 1; k <= 3; k++) Make("reps_0_" + k).transform.position = new Vector3(20 * (k - 2), 1, 20);

        Make("exit", typeof(pick_lev_change)).transform.position = new Vector3(0, 1, -30);
    }
}
