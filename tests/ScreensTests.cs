using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScreensTests
{
    [Fact]
    public void IntroLogoEasesUpAndLoadsTheMenuAtFrame300()
    {
        Host.Open("intro");
        new GameObject("txt", typeof(RectTransform));
        new GameObject("intro", typeof(intros));
        RectTransform logo = GameObject.Find("txt").GetComponent<RectTransform>();

        Host.Step(150);
        Assert.InRange(logo.anchoredPosition.y, -120.01f, -119.9f);
        Host.Step(149);
        Assert.Equal("intro", Application.loadedLevelName);
        Assert.InRange(logo.anchoredPosition.y, -60.01f, -59.9f);
        Host.Step();
        Assert.Equal("meniu", Application.loadedLevelName);
    }
}
