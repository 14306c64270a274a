/*
 * Tests the sound bank's effect methods, and two music scripts that react to frames, the player
 * and scene loads. Bank builds a sounder object with blank clips named after its fields, so each
 * effect can be identified by the name of the last one-shot played.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests
{
    static sunete Bank()
    {
        Game.Open("scena_01");
        sunete bank = Game.Clips(Scenes.Make("sounder", typeof(AudioSource), typeof(sunete)).GetComponent<sunete>());
        Host.Step();
        return bank;
    }

    static string Play(sunete bank, string effect)
    {
        // The effect method is invoked by name, and the clip it chose is read back from the
        // source's last one-shot.
        typeof(sunete).GetMethod(effect).Invoke(bank, null);
        return Game.LastSound.name;
    }

    [Fact]
    public void EachEffectPlaysItsOwnClipOnceAtLowVolume()
    {
        sunete bank = Bank();
        var effects = new[] {
            ("impact", "impact_not"), ("cazi", "low_imapct"), ("trage_01", "shoot_01"), ("trage_02", "shoot_02"),
            ("trage_03", "shoot_03"), ("woosh_01", "wh_01"), ("woosh_02", "wh_02"), ("woosh_03", "wh_03"),
            ("starSber", "starw"), ("loveste_01", "hitClip"), ("loveste_02", "hitClip_02"), ("ridica", "pick_01"),
            ("result_good", "res_good"), ("sari", "jumpClip"), ("explodezi", "exClip"), ("result_bad", "res_bad"),
            ("musca_01", "bite_01"), ("musca_02", "ork_hit"), ("musca_06", "boss_hit"), ("musca_07", "laser_hit"),
            ("cut_viking", "cut_ork") };
        foreach (var (effect, clip) in effects)
        {
            Assert.Equal(clip, Play(bank, effect));
            // Every effect must leave the source volume at 0.1.
            Assert.Equal(0.1f, Game.Get<AudioSource>("sounder").volume);
        }
    }

    [Fact]
    public void CutsAndBitesCycleAndAnOrcBiteWaitsForPermission()
    {
        sunete bank = Bank();
        // taie cycles through three clips and wraps to ct_02 on the fourth call. musca_05 plays
        // its b clip twice before the a clip.
        Assert.Equal(new[] { "ct_02", "ct_03", "ct_01", "ct_02" }, Enumerable.Range(0, 4).Select(_ => Play(bank, "taie")));
        Assert.Equal(new[] { "bite_05b", "bite_05b", "bite_05a" }, Enumerable.Range(0, 3).Select(_ => Play(bank, "musca_05")));
        // With permite_01 set to 1, musca_02 plays bite_05a instead of the ork_hit clip it plays
        // in the table above.
        bank.permite_01 = 1;
        Assert.Equal("bite_05a", Play(bank, "musca_02"));
    }

    [Fact]
    public void LevelMusicLoopsAfter98FramesFadesWhenThePlayerEntersAndMutesOnceUntilReput()
    {
        Game.Open("scena_01");
        GameObject player = Scenes.Make("Capsule", typeof(Collider));
        player.tag = "ego";
        stop_fond music = Scenes.Make("music", typeof(AudioSource), typeof(stop_fond)).GetComponent<stop_fond>();
        AudioSource source = music.GetComponent<AudioSource>();
        // Nothing plays for 97 frames. The 98th frame starts a loop at volume 0.5.
        Host.Step(97);
        Assert.False(source.isPlaying);
        Host.Step();
        Assert.True(source.isPlaying && source.loop);
        Assert.Equal(0.5f, source.volume);

        // Two stops in a row mute the source. After stopSoundReput, a further stop leaves it at
        // 0.5.
        music.stopSound();
        music.stopSound();
        Host.Step();
        Assert.Equal(0, source.volume);
        music.stopSoundReput();
        music.stopSound();
        Host.Step();
        Assert.Equal(0.5f, source.volume);

        // Entering with the ego-tagged player turns the loop off, and 100 frames later the volume
        // is 0.4.
        Scenes.Touch("music", player);
        Host.Step(100);
        Assert.False(source.loop);
        Assert.Equal(0.4f, source.volume, 0.001f);
    }

    [Fact]
    public void MenuMusicPersistsThroughLoadsStopsInLevelsAndReturnsInMenus()
    {
        Game.Open("main_menu");
        AudioSource source = Scenes.Make("music", typeof(AudioSource), typeof(continuum)).GetComponent<AudioSource>();
        Assert.True(source.isPlaying);
        // The menu music survives the load of scena_03 but stops there. Back in a menu scene, the
        // original source resumes at 0.3, and a second music object created in that scene stays
        // silent.
        Application.LoadLevel("scena_03");
        Host.Step(2);
        Assert.NotNull(GameObject.Find("music"));
        Assert.False(source.isPlaying);
        Application.LoadLevel("nivs");
        Host.Step();
        AudioSource menus = Scenes.Make("music", typeof(AudioSource), typeof(continuum)).GetComponent<AudioSource>();
        Host.Step();
        Assert.True(source.isPlaying);
        Assert.Equal(0.3f, source.volume);
        Assert.False(menus.isPlaying);
    }
}
