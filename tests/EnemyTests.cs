/*
 * Exercises a level's enemy scripts. It covers movers that turn to the player, wander, turn back
 * when bumped, bite, or stop and shoot, and react components that count weapon hits by tag, pay a
 * score and then move or remove the body. It also covers enemy weapons and bullets, contact
 * sensors, camera-facing sprites and floating bodies. Foe and Walker build one test enemy in the
 * first level after removing the level's own, with Walker adding the model and the child brain the
 * movers use. The physics stub detects no contacts, so Hit, Scenes.Touch and SendMessage deliver
 * trigger and collision messages by hand, and frames advance only through Host.Step.
 */
using System;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    static GameObject Capsule => GameObject.Find("Capsule");

    /// <summary>The first level without its own enemy, and an enemy body of the given kind.</summary>
    static GameObject Foe(Vector3 at, params Type[] kinds)
    {
        Game.Level();
        // The level's own enemy is destroyed and a frame stepped before the foe is made, so only
        // the foe takes part.
        UnityEngine.Object.Destroy(GameObject.Find("enemy"));
        Host.Step();
        Game.Clips(Game.Get<sunete>("sounder"));
        GameObject foe = Scenes.Make("foe", typeof(Rigidbody), typeof(Collider));
        foe.transform.position = at;
        // Kinds are added after the position is set, because AddComponent on an active object
        // wakes a script at once.
        foreach (Type kind in kinds) foe.AddComponent(kind);
        return foe;
    }

    /// <summary>An enemy whose brain sits on a child, as the movers expect.</summary>
    static GameObject Walker(Vector3 at, Type mover, string model, Type contact = null)
    {
        GameObject foe = Foe(at);
        // The model with its Animator sits under CapsuleAnim, while the mover's brain is a child
        // of the foe, with the sensor coll1 and enS below it.
        Scenes.Child(Scenes.Child(foe, "CapsuleAnim"), model, typeof(Animator));
        GameObject brain = Scenes.Child(foe, "foe_mover", mover);
        Scenes.Child(brain, "coll1", contact ?? typeof(env_contact));
        Scenes.Child(brain, "enS");
        // A fixed seed makes the random wandering repeat on every run.
        UnityEngine.Random.InitState(5);
        return foe;
    }

    /// <summary>How far the enemy's heading is from the way to the player: 0 when facing it.</summary>
    static float Facing(GameObject foe) =>
        Vector3.Distance(foe.transform.Find("foe_mover").forward, (Capsule.transform.position - foe.transform.position).normalized);

    static float Anim(GameObject foe, string model, string state) =>
        foe.transform.Find("CapsuleAnim").Find(model).GetComponent<Animator>().GetFloat(state);

    [Theory]
    [InlineData(typeof(enn_pawns_mini_move), "micro_orc_2", null)]
    [InlineData(typeof(enn_pawns_max_move), "micro_orc_2", null)]
    [InlineData(typeof(enn_ghost_move), "micro_skeleton_tom_mobile", null)]
    [InlineData(typeof(enn_guards_move), "micro_knight_mobile", null)]
    [InlineData(typeof(enn_boss_move), "micro_orc_6", null)]
    [InlineData(typeof(enn_02), "micro_knight_mobile", typeof(Prg1))]
    public void AnEnemyThatSeesThePlayerTurnsToIt(Type mover, string model, Type contact)
    {
        GameObject foe = Walker(new Vector3(6, 1, 0), mover, model, contact);
        Host.Step(200);
        // Facing compares unit vectors, so 0.3 allows about 17 degrees between the heading and the
        // way to the player (2 sin(θ/2) = 0.3).
        Assert.True(Facing(foe) < 0.3f);
    }

    static GameObject Wall() => Scenes.Make("wall", typeof(Collider));

    /// <summary>A mini pawn far behind a wide wall, out of the player's sight.</summary>
    static GameObject Hidden()
    {
        GameObject foe = Walker(new Vector3(30, 1, 0), typeof(enn_pawns_mini_move), "micro_orc_2");
        Transform wall = Wall().transform;
        wall.position = new Vector3(15, 1, 0);
        // The wall's collider is a sphere of radius 0.5 × 20 = 10 centred at x = 15, spanning x
        // from 5 to 25, between the foe at x = 30 and the origin.
        wall.localScale = new Vector3(20, 20, 20);
        return foe;
    }

    [Fact]
    public void AnEnemyOutOfSightWandersAndWalks()
    {
        GameObject foe = Hidden();
        Host.Step(150);
        Assert.Equal(1, Anim(foe, "micro_orc_2", "mergi"));
        Assert.True(foe.GetComponent<Rigidbody>().velocity.magnitude > 1);
    }

    [Fact]
    public void ABumpedEnemyTurnsBack()
    {
        GameObject foe = Hidden();
        Host.Step();
        Transform brain = foe.transform.Find("foe_mover");
        // Setting inPush stands for a bump; frames are stepped, up to 120, until the heading's z
        // falls to −0.9 or below, within about 26 degrees of −z.
        brain.Find("coll1").GetComponent<env_contact>().inPush = 1;
        for (int i = 0; i < 120 && brain.forward.z > -0.9f; i++) Host.Step();
        Assert.True(brain.forward.z <= -0.9f);
    }

    [Fact]
    public void AnEnemyBitesWithinReachAndIdlesOnPause()
    {
        GameObject foe = Walker(new Vector3(0.8f, 1, 0), typeof(enn_pawns_mini_move), "micro_orc_2");
        Host.Step();
        Assert.Equal(1, Anim(foe, "micro_orc_2", "musti"));
        Game.Hud.pause = 1;
        Host.Step();
        Assert.Equal(1, Anim(foe, "micro_orc_2", "stai"));
    }

    [Theory]
    [InlineData(typeof(enn_wizz_move), "micro_druid", "bullet_wizz(Clone)")]
    [InlineData(typeof(enn_dragon_move), "micro_dragon", "bullet_dragon(Clone)")]
    public void ARangedEnemyThatSeesThePlayerStopsAndShoots(Type mover, string model, string bullet)
    {
        GameObject foe = Walker(new Vector3(0, 1, -6), mover, model);
        // Up to 400 frames are allowed for the first bullet clone; by then the foe is expected to
        // stand still and to have played shoot_02.
        for (int i = 0; i < 400 && GameObject.Find(bullet) == null; i++) Host.Step();
        Assert.NotNull(GameObject.Find(bullet));
        Assert.Equal("shoot_02", Game.LastSound.name);
        Assert.Equal(0, foe.GetComponent<Rigidbody>().velocity.magnitude, 0.01f);
    }

    static void Hit(string tag, int times, bool leave = true)
    {
        GameObject weapon = GameObject.Find("spadaContact");
        // The sword contact is retagged so the same object hits as sp_1, sp_3 or sp_4; unless
        // leave is false, each touch is followed by an exit, so the next touch is a new contact.
        weapon.tag = tag;
        for (int i = 0; i < times; i++)
        {
            Scenes.Touch("foe", weapon);
            if (leave) Scenes.Touch("foe", weapon, "OnTriggerExit");
        }
    }

    [Theory]
    [InlineData(typeof(enn_pawns_mini_react), 1, 100, "debris_mini_pawns")]
    [InlineData(typeof(enn_pawns_max_react), 2, 300, "debris_max_pawns")]
    [InlineData(typeof(enn_ghost_react), 1, 600, "debris_ghost")]
    [InlineData(typeof(enn_guards_react), 3, 1000, "debris_guard")]
    [InlineData(typeof(enn_wizz_react), 1, 1000, "debris_wizz")]
    [InlineData(typeof(enn_dragon_react), 1, 2000, "debris_dragon")]
    [InlineData(typeof(enn_boss_react), 5, 3000, "debris_boss")]
    public void SwordHitsKillAtTheKindsCountScoreAndMoveTheEnemyFarFromThePlayer(Type kind, int hits, int score, string debris)
    {
        GameObject foe = Foe(new Vector3(0, 1, -3), kind);
        Host.Step();
        Game.Hud.adauga_enns();
        // One hit short of the kind's count pays nothing, and the last hit pays the full score;
        // for guards, two sp_1 hits give 0 and the third gives 1000.
        Hit("sp_1", hits - 1);
        Assert.Equal(0, Game.Hud.castiga);
        Hit("sp_1", 1);
        Assert.Equal(score, Game.Hud.castiga);
        Assert.Equal(0, Game.Hud.numar_enns);
        Assert.NotNull(GameObject.Find(debris + "(Clone)"));
        Assert.True(Vector3.Distance(foe.transform.position, Capsule.transform.position) > 6);
        Assert.StartsWith("ct_0", Game.LastSound.name);
    }

    [Theory]
    [InlineData(typeof(enn_pawns_mini_react), 1)]
    [InlineData(typeof(enn_pawns_max_react), 2)]
    [InlineData(typeof(enn_ghost_react), 1)]
    [InlineData(typeof(enn_guards_react), 3)]
    [InlineData(typeof(enn_wizz_react), 1)]
    [InlineData(typeof(enn_dragon_react), 1)]
    [InlineData(typeof(enn_boss_react), 5)]
    public void ARespawnUsesTheCurrentLevelsPointsAndStaysPutWhenNoneIsFarOrThereIsNone(Type kind, int hits)
    {
        GameObject foe = Foe(new Vector3(0, 1, -3), kind);
        Game.Hud.nivel = 1;
        // At level 1 the killed foe moves to reps_1_1 at z = 30; at level 2 the only respawn point
        // is on the player, at level 3 there is none, and in both the foe stays where it was.
        Scenes.Make("reps_1_1").transform.position = new Vector3(0, 1, 30);
        Host.Step();
        Hit("sp_1", hits);
        Assert.Equal((0f, 30f), (foe.transform.position.x, foe.transform.position.z));

        foreach (int nivel in new[] { 2, 3 })
        {
            Game.Hud.nivel = nivel;
            if (nivel == 2) Scenes.Make("reps_2_1").transform.position = Capsule.transform.position;
            Host.Step();
            Vector3 before = foe.transform.position;
            Hit("sp_1", hits);
            Assert.Equal(before, foe.transform.position);
        }
    }

    [Theory]
    [InlineData(typeof(enn_guards_react), "sp_3", 12)]
    [InlineData(typeof(enn_boss_react), "sp_3", 15)]
    [InlineData(typeof(enn_guards_react), "sp_4", 1)]
    public void BulletsAndTheLaserHaveTheirOwnCounts(Type kind, string tag, int hits)
    {
        // Guards need 12 sp_3 hits and the boss needs 15, while a single sp_4 hit kills a guard.
        Foe(new Vector3(0, 1, -3), kind);
        Host.Step();
        Hit(tag, hits - 1);
        Assert.Equal(0, Game.Hud.castiga);
        Hit(tag, 1);
        Assert.True(Game.Hud.castiga > 0);
    }

    [Fact]
    public void AHitCountsOncePerContact()
    {
        GameObject foe = Foe(new Vector3(0, 1, -3), typeof(enn_guards_react));
        Host.Step();
        // Three touches with no exit between them count as one hit, so inViata ends at 1 although
        // a guard needs three.
        Hit("sp_1", 3, leave: false);
        Assert.Equal(1, foe.GetComponent<enn_guards_react>().inViata);
    }

    [Fact]
    public void OnlyTheFirstKillPaysTheFullValue()
    {
        Foe(new Vector3(0, 1, -3), typeof(enn_pawns_mini_react));
        Host.Step();
        // The same mini pawn is killed twice: the first kill pays 100, the second only 25.
        Hit("sp_1", 2);
        Assert.Equal(100 + 25, Game.Hud.castiga);
    }

    [Fact]
    public void WithoutRespawnsAKilledEnemyIsRemoved()
    {
        Foe(new Vector3(0, 1, -3), typeof(enn_pawns_mini_react));
        Host.Step();
        Game.Hud.lives_gen = 1;
        Hit("sp_3", 1);
        Host.Step();
        Assert.Null(GameObject.Find("foe"));
    }

    [Fact]
    public void ALevelRiseCountsTheEnemyAgain()
    {
        Foe(new Vector3(0, 1, -3), typeof(enn_boss_react));
        Host.Step();
        // Raising the level after the first frame is expected to bring numar_enns to 1 on the next
        // frame.
        Game.Hud.nivel = 1;
        Host.Step();
        Assert.Equal(1, Game.Hud.numar_enns);
    }

    /// <summary>
    /// Rows give the weapon, the message that hurts, the damage, how many exits rearm it and the
    /// expected sound, where null means none.
    /// </summary>
    [Theory]
    [InlineData(typeof(arma_pawns), "OnTriggerStay", 10, 1, "bite_01")]
    [InlineData(typeof(arma_ghost), "OnTriggerStay", 10, 1, "bite_05b")]
    [InlineData(typeof(arma_wizz), "OnTriggerStay", 30, 1, null)]
    [InlineData(typeof(arma_dragon), "OnTriggerStay", 40, 1, null)]
    [InlineData(typeof(arma_guard), "OnTriggerEnter", 20, 2, "cut_ork")]
    [InlineData(typeof(arma_boss), "OnTriggerEnter", 50, 1, "cut_ork")]
    public void EnemyWeaponsHurtOncePerContactAndRearmOnLeaving(Type kind, string contact, int damage, int exits, string sound)
    {
        Foe(new Vector3(0, 1, -3), kind);
        Host.Step();
        Scenes.Touch("foe", Capsule, contact);
        Scenes.Touch("foe", Capsule, contact);
        // Two touches cost the damage once: mark goes from 200 to 180 for the guard, which needs a
        // second exit before its next touch takes it to 160.
        Assert.Equal(200 - damage, Game.Hud.mark);
        Assert.NotNull(GameObject.Find("sange_hit(Clone)"));
        Assert.Equal(sound, Game.LastSound?.name);
        for (int i = 1; i < exits; i++)
        {
            Scenes.Touch("foe", Capsule, "OnTriggerExit");
            Scenes.Touch("foe", Capsule, contact);
            Assert.Equal(200 - damage, Game.Hud.mark);
        }
        Scenes.Touch("foe", Capsule, "OnTriggerExit");
        Scenes.Touch("foe", Capsule, contact);
        Assert.Equal(200 - 2 * damage, Game.Hud.mark);
    }

    [Fact]
    public void EnemyBulletsVanishOnAnyTriggerAndThePlayersOnAnyCollisionButAnEnemy()
    {
        // A collision with the "enn"-tagged body leaves the player's bullet, while one with an
        // untagged wall removes it; the enemy bullet goes on any trigger, even an enemy's.
        GameObject shot = Foe(new Vector3(0, 1, -3), typeof(bull));
        GameObject own = Scenes.Make("own", typeof(bull_ego));
        GameObject enemy = Scenes.Make("enn_body", typeof(Collider));
        enemy.tag = "enn";
        Host.Step();
        own.SendMessage("OnCollisionEnter", new Collision(enemy.GetComponent<Collider>()));
        Host.Step();
        Assert.NotNull(GameObject.Find("own"));
        own.SendMessage("OnCollisionEnter", new Collision(Wall().GetComponent<Collider>()));
        shot.SendMessage("OnTriggerStay", enemy.GetComponent<Collider>());
        Host.Step();
        Assert.Null(GameObject.Find("own"));
        Assert.Null(GameObject.Find("foe"));
    }

    [Fact]
    public void SensorsHoldWhileAContactStaysAndClearOnExit()
    {
        Game.Open("scena_01");
        Collider wall = Wall().GetComponent<Collider>();
        Collider other = Scenes.Make("rock", typeof(Collider)).GetComponent<Collider>();
        wall.tag = "zid";
        Trg ground = Scenes.Make("ground", typeof(Trg)).GetComponent<Trg>();
        Prg front = Scenes.Make("front", typeof(Prg)).GetComponent<Prg>();
        Prg1 any = Scenes.Make("any", typeof(Prg1)).GetComponent<Prg1>();
        env_contact bump = Scenes.Make("bump", typeof(env_contact)).GetComponent<env_contact>();
        Host.Step();
        // After one frame the ground sensor starts in contact (1) with inViteza at 0.
        Assert.Equal((1f, 0f), (ground.inContact, ground.inViteza));

        // An untagged rock sets every sensor but front, which reacts only to the wall tagged
        // "zid"; the rock's exit does not clear front.
        foreach (string name in new[] { "ground", "front", "any", "bump" }) Scenes.Touch(name, other.gameObject, "OnTriggerStay");
        Assert.Equal((1f, 1f, 0f, 1f, 1f), (ground.inContact, ground.inViteza, front.inPush, any.inPush, bump.inPush));
        Scenes.Touch("front", wall.gameObject, "OnTriggerStay");
        Scenes.Touch("front", other.gameObject, "OnTriggerExit");
        Assert.Equal(1, front.inPush);
        foreach (string name in new[] { "ground", "front", "any", "bump" }) Scenes.Touch(name, wall.gameObject, "OnTriggerExit");
        Assert.Equal((0f, 0f, 0f, 0f, 0f), (ground.inContact, ground.inViteza, front.inPush, any.inPush, bump.inPush));
    }

    [Fact]
    public void SpritesFaceTheCameraAndFloatersSpringBackToTheirHeight()
    {
        Game.Open("scena_01");
        GameObject camera = Scenes.Make("Camera");
        camera.transform.position = new Vector3(0, 0, 10);
        Transform sprite = Scenes.Make("sprite", typeof(rots)).transform;
        GameObject floater = Scenes.Make("floater", typeof(Rigidbody), typeof(floating));
        floater.transform.position = new Vector3(0, 1, 0);
        Host.Step();
        Assert.Equal(1, sprite.forward.z, 0.001f);
        camera.transform.position = new Vector3(10, 0, 0);
        floater.transform.position = new Vector3(0, 0.5f, 0);
        Host.Step();
        Assert.Equal(1, sprite.forward.x, 0.001f);
        // Moved from y = 1 down to 0.5, the floater is expected to rise at 200 × 0.5 / 60 ≈ 1.667.
        Assert.Equal(200 * 0.5f / 60, floater.GetComponent<Rigidbody>().velocity.y, 0.001f);
    }
}
