/*
 * Checks the timed non-play screens: the intro logo, the splash zoom, the fade overlay, the story
 * slides and the delayed scene jumps. Each test builds the objects its script looks up by name and
 * counts exact frames to each scene change. Parallel test runs are disabled for the whole assembly
 * because Host, PlayerPrefs and the static req fields are shared by every test.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScreensTests
{
    [Fact]
    public void IntroLogoEasesUpAndLoadsTheMenuAtFrame300()
    {
        Game.Open("intro");
        RectTransform logo = Scenes.Make("txt", typeof(RectTransform)).GetComponent<RectTransform>();
        Scenes.Make("intro", typeof(intros));

        // The logo is at -120 on y after 150 frames and at -60 after 299. The menu loads on the
        // 300th frame.
        Host.Step(150);
        Assert.InRange(logo.anchoredPosition.y, -120.01f, -119.9f);
        Host.Step(149);
        Assert.Equal("intro", Application.loadedLevelName);
        Assert.InRange(logo.anchoredPosition.y, -60.01f, -59.9f);
        Host.Step();
        Assert.Equal("meniu", Application.loadedLevelName);
    }

    [Fact]
    public void SplashGrowsAroundItsCentreUntilFullSizeThenLoadsItsLevel()
    {
        Game.Open("splash");
        GameObject screen = Scenes.Make("splash", typeof(GUITexture), typeof(splash));
        splash zoom = screen.GetComponent<splash>();
        zoom.nivelul = "intro";
        zoom.depX = 10;

        // After 50 frames the inset is 350 by 250, centred by a negative half width (-175) plus
        // depX. The level loads on frame 101.
        Host.Step(50);
        Rect inset = screen.GetComponent<GUITexture>().pixelInset;
        Assert.Equal(350, inset.width, 0.5f);
        Assert.Equal(250, inset.height, 0.5f);
        Assert.Equal(-175 + 10, inset.x, 0.5f);
        Host.Step(51);
        Assert.Equal("intro", Application.loadedLevelName);
    }

    [Fact]
    public void FadeOverlayCoversTheScreenAtItsAlphaFadingOutThenIn()
    {
        Game.Open("main_menu");
        MainMenu fade = Scenes.Make("Camera", typeof(MainMenu)).GetComponent<MainMenu>();
        fade.bgTexture = new Texture();
        fade.startFade = 1;

        // The first frame already draws a full-screen texture at alpha 0.98, so alpha falls by
        // 0.02 per frame and reaches 0 within the next 60 frames. With sens set to 1 it rises the
        // same way: 0.2 after 10 frames, then capped at 1.
        Host.Step();
        Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), Host.LastDrawn.position);
        Assert.Same(fade.bgTexture, Host.LastDrawn.image);
        Assert.Equal(0.98f, Host.LastDrawn.color.a, 0.001f);
        Host.Step(60);
        Assert.Equal(0, fade.myAlpha);
        fade.sens = 1;
        Host.Step(10);
        Assert.Equal(0.2f, fade.myAlpha, 0.001f);
        Host.Step(50);
        Assert.Equal(1, fade.myAlpha);
    }

    static float Alpha(GameObject slide) => slide.GetComponent<Image>().canvasRenderer.GetAlpha();

    /// <summary>
    /// Adds a camera fade and two slides, setting each script's delay, apari and last fields by
    /// reflection. The first slide gets 10, 100, 0 and the second gets 100, 200, 1.
    /// </summary>
    static (GameObject first, GameObject last) Slides(Type kind)
    {
        Scenes.Make("Camera", typeof(MainMenu));
        GameObject first = Scenes.Make("slide_1", typeof(Image));
        GameObject last = Scenes.Make("slide_2", typeof(Image));
        foreach (var (slide, delay, apari, isLast) in new[] { (first, 10, 100, 0), (last, 100, 200, 1) })
        {
            Component script = slide.AddComponent(kind);
            kind.GetField("delay").SetValue(script, delay);
            kind.GetField("apari").SetValue(script, apari);
            kind.GetField("last").SetValue(script, isLast);
        }
        return (first, last);
    }

    [Theory]
    [InlineData(0, "logins")]
    [InlineData(1, "main_menu")]
    public void StorySlidesFadeInAndOutThenTheLastLoadsByWhetherTheStoryWasSeen(int alreadyview, string next)
    {
        Game.Open("story");
        var (first, last) = Slides(typeof(fade_story_sq_1));
        req.alreadyview = alreadyview;

        // The first slide is transparent on frame 1, fully shown by frame 81 and gone again by
        // frame 200, when the camera fade starts. The scene change comes on frame 300 and depends
        // on alreadyview.
        Host.Step();
        Assert.Equal(0, Alpha(first));
        Host.Step(80);
        Assert.Equal(1, Alpha(first));
        Assert.Equal(0, Alpha(last));
        Host.Step(119);
        Assert.Equal(0, Alpha(first));
        Assert.Equal(1, Game.Get<MainMenu>("Camera").sens);
        Host.Step(99);
        Assert.Equal("story", Application.loadedLevelName);
        Host.Step();
        Assert.Equal(next, Application.loadedLevelName);
    }

    [Fact]
    public void SecondStoryLoadsTheAchievementsAfterItsLastSlide()
    {
        Game.Open("story_2");
        Slides(typeof(fade_story_sq_2));
        Host.Step(299);
        Assert.Equal("story_2", Application.loadedLevelName);
        Host.Step();
        Assert.Equal("achievements", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(typeof(gotolev), "scena_03", 60)]
    [InlineData(typeof(gotonivs), "nivs", 120)]
    [InlineData(typeof(gotosub), "achievements", 120)]
    public void TimedJumpsLoadTheirSceneOnlyAfterTheirDelay(Type jump, string scene, int frames)
    {
        Game.Open("lead_in");
        Component script = Scenes.Make("jump").AddComponent(jump);
        // Every jump gets scena_03 as its destination, but only gotolev loads it. The other two
        // load their own fixed scenes after 120 frames.
        jump.GetField("destination").SetValue(script, "scena_03");
        Host.Step(frames);
        Assert.Equal("lead_in", Application.loadedLevelName);
        Host.Step();
        Assert.Equal(scene, Application.loadedLevelName);
    }
}
