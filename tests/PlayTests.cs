/*
 * Drives the first play scene through the shared Game helpers and asserts what the player,
 * weapons, HUD, pickups and level exits do, one frame step at a time. Each test starts from
 * Game.Level, which wipes saved prefs, logs out and resets the static req counters, so no state
 * carries over between tests. Input is fed through Host presses, axes and clicks, and then
 * Host.Step advances a fixed number of frames. Timings are counted in those frames, so a "later"
 * assertion means an exact count of steps after the action. Scores and saves are read back from
 * the react HUD, the req fields, PlayerPrefs and the IdnetSample cloud fields.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    static GameObject Capsule => GameObject.Find("Capsule");
    static Rigidbody Body => Capsule.GetComponent<Rigidbody>();
    static GameObject Sword => GameObject.Find("spadaContact");
    static string Text(string name) => Game.Get<Text>(name).text;
    static float Width(string name) => Game.Get<RectTransform>(name).sizeDelta.x;

    [Fact]
    public void KeysPushThePlayerAlongTheViewTheMouseTurnsItAndSpaceJumpsFromTheGround()
    {
        Game.Level();
        Host.Press(KeyCode.W);
        Host.Step(120);
        // Holding W for 120 frames settles the body at -6 on z, so forward runs along negative z
        // at this start. The 60 released frames check that it stops fully.
        Assert.Equal(-6, Body.velocity.z, 0.05f);
        Host.Release(KeyCode.W);
        Host.Step(60);
        Assert.Equal(0, Body.velocity.magnitude, 0.01f);
        Host.Press(KeyCode.D);
        Host.Step(120);
        Assert.Equal(-4, Body.velocity.x, 0.05f);
        Host.Release(KeyCode.D);
        Host.Step(60);

        // The axis is held for exactly one step and then zeroed. The asserted yaw of 184 is the
        // result of that single frame of turning.
        Host.SetAxis("Mouse X", 5);
        Host.Step();
        Host.SetAxis("Mouse X", 0);
        Assert.Equal(184, Game.Player.transform.eulerAngles.y, 0.01f);
        Host.Press(KeyCode.Space);
        Host.Step();
        Assert.Equal(40, Body.velocity.y, 0.01f);
    }

    [Fact]
    public void SpaceInTheAirGivesNoLift()
    {
        Game.Level();
        // Clearing the ground sensor's contact count makes the player count as airborne, so the
        // Space press must leave vertical velocity at zero.
        Game.Get<Trg>("SenseB").inContact = 0;
        Host.Press(KeyCode.Space);
        Host.Step();
        Assert.Equal(0, Body.velocity.y);
    }

    [Fact]
    public void AClickSwingsTheSwordWhoseDamagingWindowCarriesSp1AndTheTrail()
    {
        Game.Level();
        // The bank is filled after the level starts, so LastSound has named clips to compare
        // against.
        Game.Clips(Game.Get<sunete>("sounder"));
        fps player = Game.Player;
        Animator animator = Game.Get<Animator>("bulearca");
        // The first swing is pressed and released on separate steps. The three swing blend weights
        // must then sum to 1, meaning exactly one swing variant is chosen, and a woosh clip
        // starting with wh_0 is played.
        Host.PressMouse(0);
        Host.Step();
        Host.ReleaseMouse(0);
        Host.Step();
        Assert.Equal(1, new[] { "lovesti1Hero", "lovesti2Hero", "lovesti3Hero" }.Sum(animator.GetFloat));
        Assert.StartsWith("wh_0", Game.LastSound.name);

        // The second click is followed by the full frame timeline. The tag is Untagged at first,
        // becomes sp_1 with a trail child 14 steps later, and becomes sp_0 without the trail 24
        // steps after that. Ten more steps clear loveste to 0.
        Game.Click(0);
        Assert.Equal(48, player.lovUnic);
        Assert.Equal("Untagged", Sword.tag);
        Host.Step(14);
        Assert.Equal("sp_1", Sword.tag);
        Assert.NotNull(Sword.transform.Find("urma(Clone)"));
        Host.Step(24);
        Assert.Equal("sp_0", Sword.tag);
        Assert.Null(Sword.transform.Find("urma(Clone)"));
        Host.Step(10);
        Assert.Equal(0, player.loveste);
    }

    [Theory]
    [InlineData(2, "sp_4")]
    [InlineData(3, "sp_5")]
    public void TheLaserAndTheHammerCarryTheirOwnTags(int weapon, string tag)
    {
        Game.Level();
        Game.Player.armaCurent = weapon;
        Game.Click(0);
        // At 16 steps after the click the swing is inside its damaging window, so the tag shows
        // the weapon's own sp_ value.
        Host.Step(16);
        Assert.Equal(tag, Sword.tag);
    }

    [Fact]
    public void TheGunFiresEveryEighthFrameWhileHeldUntilTheAmmoRunsOut()
    {
        Game.Level();
        fps player = Game.Player;
        player.armaCurent = 1;
        // A one-frame mouse turn is followed by 60 idle frames, so the aim is settled before
        // firing starts.
        Host.SetAxis("Mouse X", 15);
        Host.Step();
        Host.SetAxis("Mouse X", 0);
        Host.Step(60);
        Host.PressMouse(0);
        // The ammo count reads 99 after eight held steps and 98 after the ninth, so consecutive
        // shots are eight frames apart.
        Host.Step(8);
        Assert.Equal(99, player.nrGloante);
        Host.Step();
        Assert.Equal(98, player.nrGloante);
        GameObject bullet = GameObject.Find("bullet_ego(Clone)");
        Assert.Equal("sp_3", bullet.tag);
        // The bullet's velocity must equal the player's forward direction scaled by 2000/60, about
        // 33.3 units per second.
        Vector3 push = player.transform.forward * 2000 / 60;
        Assert.Equal(0, Vector3.Distance(push, bullet.GetComponent<Rigidbody>().velocity), 0.01f);
        Host.ReleaseMouse(0);
        // After 270 frames with the button released, no bullet clone is left.
        Host.Step(270);
        Assert.Null(GameObject.Find("bullet_ego(Clone)"));

        // With levGun 2 a right click takes the player off the gun, so one more held step fires a
        // single round (98 to 97). The 16 steps after the switch add no shots.
        player.levGun = 2;
        Host.PressMouse(0);
        Host.Step();
        Game.Click(1);
        Host.Step(16);
        Assert.Equal(97, player.nrGloante);
        Host.ReleaseMouse(0);
        Host.Step();
        // Two rounds with the trigger held for nine steps empty the gun. Both cap objects must
        // then be hidden and gunshoot reset to 0.
        player.armaCurent = 1;
        player.nrGloante = 2;
        Host.PressMouse(0);
        Host.Step(9);
        Assert.Equal(0, player.nrGloante);
        Assert.False(player.cap1.activeSelf || player.cap2.activeSelf);
        Assert.Equal(0, player.gunshoot);
    }

    /// <summary>
    /// Each row gives a levGun value and the weapons that successive right clicks select from
    /// weapon 0. For example, 13 cycles 1, 2, 3 and back to 0, while 11 skips straight to 3.
    /// </summary>
    [Theory]
    [InlineData(1, new[] { 0 })]
    [InlineData(2, new[] { 1, 0 })]
    [InlineData(3, new[] { 1, 2, 0 })]
    [InlineData(11, new[] { 3, 0 })]
    [InlineData(12, new[] { 1, 3, 0 })]
    [InlineData(13, new[] { 1, 2, 3, 0 })]
    public void RightClicksCycleTheWeaponsTheLevelAllowsShowingOnlyTheHeldOne(int levGun, int[] cycle)
    {
        Game.Level();
        fps player = Game.Player;
        player.levGun = levGun;
        foreach (int weapon in cycle)
        {
            Game.Click(1);
            Assert.Equal(weapon, player.armaCurent);
            var models = new[] { player.arma0, player.arma1, player.arma2, player.arma3 };
            // Only the model whose index matches the selected weapon may be active. The other
            // three must be hidden.
            Assert.Equal(Enumerable.Range(0, 4).Select(i => i == weapon), models.Select(m => m.activeSelf));
        }
    }

    [Fact]
    public void TheLaserDrainsAFrameAtATimeAndEmptyFallsBackToTheSword()
    {
        Game.Level();
        fps player = Game.Player;
        player.levGun = 13;
        player.armaCurent = 2;
        // Ten frames holding the laser take nivelLaser from its start to 990.
        Host.Step(10);
        Assert.Equal(990, player.nivelLaser);
        // With 3 left, three frames keep the laser (weapon 2). The fourth frame finds it empty,
        // drops back to weapon 0, and lowers levGun from 13 to 12, which is the cycle without the
        // laser.
        player.nivelLaser = 3;
        Host.Step(3);
        Assert.Equal(2, player.armaCurent);
        Host.Step();
        Assert.Equal(0, player.armaCurent);
        Assert.Equal(12, player.levGun);
    }

    [Fact]
    public void PPausesAndIgnoresMovementUntilPressedAgainAndXAsksForFullScreen()
    {
        Game.Level();
        Host.Press(KeyCode.P);
        // P is held for 60 frames, and by then the pause panel has slid into the 1 to 10 band on
        // y.
        Host.Step(60);
        Assert.Equal(1, Game.Hud.pause);
        Assert.InRange(Game.Get<RectTransform>("01_onPause").anchoredPosition.y, 1, 10);
        // While paused, 30 frames of W must leave the body motionless.
        Host.Press(KeyCode.W);
        Host.Step(30);
        Assert.Equal(0, Body.velocity.magnitude);
        Host.Release(KeyCode.W);
        // P is pressed again without being released first. That one step must clear both pause and
        // miscare_Pause.
        Host.Press(KeyCode.P);
        Host.Step();
        Assert.Equal(0, Game.Hud.pause);
        Assert.Equal(0, Game.Hud.miscare_Pause);

        // X must switch to full screen at the display's current width, replacing the 960x600
        // window set by Game.Open.
        Host.Press(KeyCode.X);
        Host.Step();
        Assert.True(Screen.fullScreen);
        Assert.Equal(Screen.currentResolution.width, Screen.width);
    }

    [Fact]
    public void TheMenuButtonSavesTheScoreFadesAndLoadsTheMenuASecondLater()
    {
        Game.Level();
        Game.Hud.cresc_scor(300);
        // gotoMenu writes the score to pointsPref at once and starts the camera fade by setting
        // sens to 1. The scene change happens only on the 61st step.
        Game.Player.gotoMenu();
        Assert.Equal(300, PlayerPrefs.GetInt("pointsPref"));
        Assert.Equal(1, Game.Get<MainMenu>("Camera").sens);
        Host.Step(60);
        Assert.Equal("scena_01", Application.loadedLevelName);
        Host.Step();
        Assert.Equal("main_menu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("gotoReply", "scena_01")]
    [InlineData("gotonivs", "nivs")]
    public void ReplayAndLevelSelectButtonsLoadTheirScene(string button, string scene)
    {
        Game.Level();
        // The button handler is invoked by name through reflection. One step later the target
        // scene is loaded and the play scene's Capsule no longer exists.
        typeof(fps).GetMethod(button).Invoke(Game.Player, null);
        Host.Step();
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Null(Capsule);
    }

    [Fact]
    public void TheLinkButtonEvaluatesTheLinkScript()
    {
        Game.Level();
        // openPage's effect is visible only as console output, so Game.Output captures the console
        // while it runs.
        Assert.Contains("ExternalEval: window.open(", Game.Output(Game.Player.openPage));
    }

    [Fact]
    public void TheHudCountsPointsUpAndShowsLifeAmmoLaserKillsHintsAndTheFullScreenHint()
    {
        Game.Level();
        react hud = Game.Hud;
        // Points count up on screen rather than jumping. One step shows 20, and two more reach the
        // 50 that was added.
        hud.cresc_scor(50);
        Host.Step();
        Assert.Equal("20", Text("banner_points_text"));
        Host.Step(2);
        Assert.Equal("50", Text("banner_points_text"));

        hud.mark = 150;
        Game.Player.nrGloante = 42;
        Game.Player.nivelLaser = 500;
        hud.adauga_enns();
        hud.indications_change_weapons();
        Host.Step(100);
        // The life bar width is mark scaled by 300 over a maximum of 200, so 150 life gives 225.
        Assert.Equal(150 * 300 / 200, Width("00_slider_life"));
        Assert.Equal("42", Text("01_text_gloante_count"));
        Assert.Equal(150, Width("02_slider_laser"));
        Assert.Equal("1", Text("00_text_number_kills"));
        Assert.Equal("You can change the weapons with right click", Text("01_text_indications"));
        // After 100 frames the hint panel sits between 10 and 11 on y. Two hundred frames later it
        // has slid out to between 900 and 1000.
        Assert.InRange(Game.Get<RectTransform>("01_indications").anchoredPosition.y, 10, 11);
        Host.Step(200);
        Assert.InRange(Game.Get<RectTransform>("01_indications").anchoredPosition.y, 900, 1000);

        Assert.True(Game.Get<Text>("00_comenzi_fullscreen").enabled);
        // Entering full screen swaps the two full-screen hint texts.
        Screen.fullScreen = true;
        Host.Step();
        Assert.False(Game.Get<Text>("00_comenzi_fullscreen").enabled);
        Assert.True(Game.Get<Text>("00_comenzi_fullscreen_out").enabled);
    }

    [Fact]
    public void TheTimerCountsMinutesAndSeconds()
    {
        Game.Level();
        // Game.Level has already stepped 151 frames, so this brings the total to 3690 frames. At
        // the 60 frames per second implied by 151 steps for the 2.5 s curtain, that is 61.5 s,
        // shown as 00:01:01.
        Host.Step(3600 + 90 - 151);
        Assert.Equal("00:01:01", Text("03_text_time_hou") + ":" + Text("03_text_time_min") + ":" + Text("03_text_time_sec"));
    }

    [Fact]
    public void AtNoLifeThePlayerFreezesTheDefeatShowsAndTheScoreIsSavedBeforeTheResults()
    {
        Game.Level();
        Game.Hud.cresc_scor(120);
        // Zero life freezes the body on the next step. The defeat text is showing 200 steps in,
        // the play scene is still loaded at step 399, and the save scene loads at step 400 with
        // the score already stored.
        Game.Hud.mark = 0;
        Host.Step();
        Assert.True(Body.isKinematic);
        Host.Step(199);
        Assert.StartsWith("Oh, no !", Text("01_text_indications"));
        Host.Step(199);
        Assert.Equal("scena_01", Application.loadedLevelName);
        Host.Step();
        Assert.Equal("save", Application.loadedLevelName);
        Assert.Equal(120, PlayerPrefs.GetInt("pointsPref"));
    }

    [Fact]
    public void TheLevelExitPausesScoresAndLaterUnlocksTheNextLevelForAGuest()
    {
        Game.Level();
        req.levelLog = 1;
        // Touching the exit pauses the game, adds 500 to castiga, shows the success text and
        // removes the exit, all in one step. The save scene follows on the 350th step.
        Scenes.Touch("exit", Capsule);
        Host.Step();
        Assert.Equal(1, Game.Hud.pause);
        Assert.Equal(500, Game.Hud.castiga);
        Assert.Equal("Good! Local people will be grateful you forever.", Text("01_text_indications"));
        Assert.Null(GameObject.Find("exit"));
        Host.Step(348);
        Assert.Equal("scena_01", Application.loadedLevelName);
        Host.Step();
        Assert.Equal("save", Application.loadedLevelName);
        Assert.Equal(2, req.levelLog);
        // As a guest, the level, points and best are written locally. Level 1 rises to 2, and both
        // points and best become 500.
        Assert.Equal(new[] { 2, 500, 500 }, new[] { "levPref", "pointsPref", "bestPref" }.Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void SignedInTheLevelExitSavesToTheCloudKeepingTheBest()
    {
        Game.Level();
        Idnet.I.LoginRegister();
        (IdnetSample.save_levelLog, IdnetSample.save_pointsLog, IdnetSample.save_bestLog) = (1, 0, 900);
        Scenes.Touch("exit", Capsule);
        Host.Step(350);
        Assert.Equal("save", Application.loadedLevelName);
        IdnetSample.GetUserDataFromTheStart();
        Assert.Equal((2, 500, 900), (IdnetSample.get_levelLog, IdnetSample.get_pointsLog, IdnetSample.get_bestLog));
        Assert.Equal(0, PlayerPrefs.GetInt("levPref"));
    }

    [Fact]
    public void TheLevelExitUnlocksOnlyTheLevelAfterThisOne()
    {
        Game.Level();
        // The level after scena_01 is 2, below the stored 3, so levPref stays at 3 instead of
        // rising.
        req.levelLog = 3;
        Scenes.Touch("exit", Capsule);
        Host.Step(350);
        Assert.Equal(3, PlayerPrefs.GetInt("levPref"));
    }

    [Fact]
    public void TheLastLevelsExitLeadsToTheEnd()
    {
        Game.Level("scena_08");
        Scenes.Touch("exit", Capsule);
        Host.Step(350);
        Assert.Equal("fin", Application.loadedLevelName);
    }

    /// <summary>
    /// Builds a named object carrying the given component, optionally under a new parent object,
    /// then steps once. The sounder's clips are filled after that step so LastSound names can be
    /// compared.
    /// </summary>
    static GameObject Pickup(string name, Type kind, string parent = null)
    {
        GameObject pickup = parent == null ? Scenes.Make(name, kind) : Scenes.Child(Scenes.Make(parent), name, kind);
        Host.Step();
        Game.Clips(Game.Get<sunete>("sounder"));
        return pickup;
    }

    [Fact]
    public void CoinsAndChestsScoreAndGoWithTheirParentsWithTheirSoundAndSmoke()
    {
        Game.Level();
        Pickup("chest_pick", typeof(pick_chest), "chest");
        // coin_pick is part of the scene, and the chest is added here. Together the two touches
        // score 550, and each pickup removes its parent object (coin, chest).
        Scenes.Touch("coin_pick", Capsule);
        Scenes.Touch("chest_pick", Capsule);
        Host.Step();
        Assert.Equal(550, Game.Hud.castiga);
        Assert.Null(GameObject.Find("coin"));
        Assert.Null(GameObject.Find("chest"));
        Assert.Equal("pick_01", Game.LastSound.name);
        Assert.NotNull(GameObject.Find("IcySmoke(Clone)"));
    }

    [Fact]
    public void PickupsIgnoreAnotherTag()
    {
        Game.Level();
        // The sword object is not the player, so touching the coin with it must score nothing and
        // leave the coin in place.
        Scenes.Touch("coin_pick", Sword);
        Host.Step();
        Assert.Equal(0, Game.Hud.castiga);
        Assert.NotNull(GameObject.Find("coin"));
    }

    [Fact]
    public void LifeAddsAHundredUpToTwoHundred()
    {
        Game.Level();
        Pickup("life", typeof(pick_life));
        Pickup("life_2", typeof(pick_life));
        // From 50, the first life adds 100 to make 150. The second would reach 250 but is capped
        // at 200.
        Game.Hud.mark = 50;
        Scenes.Touch("life", Capsule);
        Assert.Equal(150, Game.Hud.mark);
        Scenes.Touch("life_2", Capsule);
        Assert.Equal(200, Game.Hud.mark);
    }

    [Fact]
    public void TheWeaponHintShowsOnlyOnTheFirstVisit()
    {
        Game.Level();
        Pickup("reminder", typeof(pick_reminder_1));
        Scenes.Touch("reminder", Capsule);
        Assert.Equal("You can change the weapons with right click", Text("01_text_indications"));
        // The shown text is overwritten, so a second touch that left it as "seen" proves the hint
        // is not shown again.
        Game.Hud.textIndications.text = "seen";
        Scenes.Touch("reminder", Capsule);
        Assert.Equal("seen", Text("01_text_indications"));
    }

    /// <summary>
    /// Rows give the starting wave. Both rows score 1000, advance nivel by one and set kill_show to
    /// 1, but only the row starting at 3 sets lives_gen to 1.
    /// </summary>
    [Theory]
    [InlineData(2, 0)]
    [InlineData(3, 1)]
    public void TheWaveSwitchScoresRaisesTheWaveAndPastTheThirdStopsRespawns(int nivel, int livesGen)
    {
        Game.Level();
        Pickup("wave", typeof(stop_respawn));
        Game.Hud.nivel = nivel;
        Scenes.Touch("wave", Capsule);
        Host.Step();
        Assert.Equal(1000, Game.Hud.castiga);
        Assert.Equal(nivel + 1, Game.Hud.nivel);
        Assert.Equal(1, Game.Hud.kill_show);
        Assert.Equal(livesGen, Game.Hud.lives_gen);
        Assert.Null(GameObject.Find("wave"));
    }

    /// <summary>
    /// Each weapon pickup sets levGun and selects its weapon. The gun and the laser both leave
    /// levGun at 2, while the hammer pickup sets it to 11.
    /// </summary>
    [Theory]
    [InlineData(typeof(arma_gun_LaImpact), 2, 1, "Use it to hit from distance")]
    [InlineData(typeof(arma_laser_LaImpact), 2, 2, "Use it to cut everything.Take care, its power is limited !")]
    [InlineData(typeof(arma_01_LaImpact), 11, 3, "Change it with right click, or use it to break things")]
    public void WeaponPickupsRaiseTheCycleAndHandTheWeaponOver(Type kind, int levGun, int weapon, string hint)
    {
        Game.Level();
        Pickup("weapon_pick", kind);
        Scenes.Touch("weapon_pick", Capsule);
        Host.Step();
        Assert.Equal(levGun, Game.Player.levGun);
        Assert.Equal(weapon, Game.Player.armaCurent);
        Assert.Equal(hint, Text("01_text_indications"));
        Assert.Null(GameObject.Find("weapon_pick"));
    }

    [Fact]
    public void BushesBreakUnderTheSwordOrLaserOnly()
    {
        Game.Level();
        Pickup("bush", typeof(curatireLaImpact));
        // The sword is retagged by hand to stand in for each weapon's hit. The sp_5 hit leaves the
        // bush untouched, while the sp_4 hit scores 40, removes it and spawns the upChill effect.
        Sword.tag = "sp_5";
        Scenes.Touch("bush", Sword);
        Assert.Equal(0, Game.Hud.castiga);
        Sword.tag = "sp_4";
        Scenes.Touch("bush", Sword);
        Host.Step();
        Assert.Equal(40, Game.Hud.castiga);
        Assert.Null(GameObject.Find("bush"));
        Assert.NotNull(GameObject.Find("upChill(Clone)"));
    }

    [Fact]
    public void CratesExplodeUnderTheHammer()
    {
        Game.Level();
        Pickup("crate", typeof(explozieLaImpact));
        // An sp_5 hit breaks the crate. It scores 40, spawns the pieces clone, plays exClip and
        // removes the crate.
        Sword.tag = "sp_5";
        Scenes.Touch("crate", Sword);
        Host.Step();
        Assert.Equal(40, Game.Hud.castiga);
        Assert.NotNull(GameObject.Find("bucati(Clone)"));
        Assert.Equal("exClip", Game.LastSound.name);
        Assert.Null(GameObject.Find("crate"));
    }

    [Fact]
    public void AFallingBombHitsAsASwordAndExplodesOnlyOnTheTerrain()
    {
        Game.Level();
        GameObject bomb = Pickup("bomb", typeof(explozieLaImpactCu));
        Assert.Equal("sp_1", bomb.tag);
        // A collision with the sword leaves the bomb in place. Only a collider on an object named
        // Terrain makes it explode.
        bomb.SendMessage("OnCollisionEnter", new Collision(Sword.GetComponent<Collider>()));
        Host.Step();
        Assert.NotNull(GameObject.Find("bomb"));
        bomb.SendMessage("OnCollisionEnter", new Collision(Scenes.Make("Terrain", typeof(Collider)).GetComponent<Collider>()));
        Host.Step();
        Assert.Null(GameObject.Find("bomb"));
        Assert.Equal("exClip", Game.LastSound.name);
    }

    [Fact]
    public void EnteringTheSpawnTriggerPlacesTheScenesEnemyAtASpawnPointOnce()
    {
        Game.Level();
        // Three spawn points are added at x equal to their index. The Range(0, 6) lookup below
        // also finds reps_0_1 to reps_0_3 in the scene, and the enemy must stand on one of those
        // six points.
        foreach (int k in new[] { 0, 4, 5 }) Scenes.Make("reps_0_" + k).transform.position = new Vector3(k, 0, 40);
        Pickup("spawn", typeof(levels_check));
        Game.Hud.kill_show = 1;
        Scenes.Touch("spawn", Capsule);
        // The trigger is touched twice. It still removes itself and resets kill_show to 0.
        Scenes.Touch("spawn", Capsule);
        Host.Step();
        GameObject enemy = GameObject.Find("enn_mini_pawns(Clone)");
        Assert.Contains(enemy.transform.position,
            Enumerable.Range(0, 6).Select(k => GameObject.Find("reps_0_" + k).transform.position));
        Assert.Equal(0, Game.Hud.kill_show);
        Assert.Null(GameObject.Find("spawn"));
        // Once the enemy is destroyed, nothing puts it back within the next step.
        UnityEngine.Object.Destroy(enemy);
        Host.Step();
        Assert.Null(GameObject.Find("enn_mini_pawns(Clone)"));
    }
}
