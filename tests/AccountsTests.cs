using UnityEngine;
using Xunit;

public class AccountsTests
{
    [Fact]
    public void LevelUnlocksFollowTheSavedIndexAndEachCorrectionUnlocksItsLevel()
    {
        Game.Open("main_menu");
        PlayerPrefs.SetInt("levButs", 2);
        logo unlocks = Scenes.Make("logo", typeof(logo)).GetComponent<logo>();
        Host.Step();
        Assert.Equal(new[] { 1, 1, 1, 0, 0, 0, 0, 0 },
            new[] { unlocks.n_1, unlocks.n_2, unlocks.n_3, unlocks.n_4, unlocks.n_5, unlocks.n_6, unlocks.n_7, unlocks.n_8 });

        unlocks.corect_4();
        Host.Step();
        Assert.Equal(1, unlocks.n_4);
        Assert.Equal(0, unlocks.n_5);
        Assert.Equal(3, PlayerPrefs.GetInt("levButs"));
        logo.nivelulDesfacut_2 = logo.nivelulDesfacut_3 = logo.nivelulDesfacut_4 = 0;
    }
}
