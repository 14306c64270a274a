/*
 * Checks the account and progress flow around Idnet sign-in: the login screen, the progress mirror
 * in req, level select, level unlocks, the results screen, the HTTP progress post and the cloud
 * "Position" save. The tests open a scene with Game.Open, build named objects with Scenes.Make and
 * advance frames with Host.Step. They then read texts, the buttons GameObject.Find still returns,
 * the static fields of req and IdnetSample, PlayerPrefs and Application.loadedLevelName. Cloud and
 * Fetched write and read progress through IdnetSample, and Posted captures the one request a
 * refresh script sends to a local HttpListener.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AccountsTests
{
    /// <summary>Signs in and leaves "Position" holding the given progress.</summary>
    static void Cloud(int level, int points, int best)
    {
        // The save_ fields are set after LoginRegister and before SaveUserDataFromTheStart, which
        // writes them to the signed-in account.
        Idnet.I.LoginRegister();
        IdnetSample.save_levelLog = level;
        IdnetSample.save_pointsLog = points;
        IdnetSample.save_bestLog = best;
        IdnetSample.SaveUserDataFromTheStart();
    }

    static (int, int, int) Fetched() => (IdnetSample.get_levelLog, IdnetSample.get_pointsLog, IdnetSample.get_bestLog);

    /// <summary>
    /// GameObject.Find in the stub skips objects not active in the hierarchy, so a hidden button
    /// reads false.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;

    [Fact]
    public void LoginScreenSignsInShowsTheNicknameAndFetchesProgressFiftyFramesLater()
    {
        Game.Open("logins");
        // Progress is saved to the cloud and the user signed out again, so the screen starts
        // signed out with 3, 400 and 900 waiting for the next sign-in.
        Cloud(3, 400, 900);
        Idnet.I.Logout();
        Scenes.Make("text_identity", typeof(Text));
        foreach (string name in new[] { "Button_login", "Button_logout", "Button_continue" }) Scenes.Make(name);
        operate screen = Scenes.Make("screen", typeof(operate)).GetComponent<operate>();

        Host.Step();
        Assert.Equal("Login \n to keep your achievements \n on cloud", Game.Get<Text>("text_identity").text);
        Assert.Equal(new[] { true, false, false }, new[] { Shown("Button_login"), Shown("Button_logout"), Shown("Button_continue") });
        // After login and 49 frames, the nickname and the swapped buttons are already shown while
        // the fetched values are still the defaults (1, 0, 0); only the fiftieth frame brings the
        // cloud progress.
        screen.login();
        Host.Step(49);
        Assert.Equal("You are fighting as :\n" + Environment.UserName, Game.Get<Text>("text_identity").text);
        Assert.Equal(new[] { false, true, true }, new[] { Shown("Button_login"), Shown("Button_logout"), Shown("Button_continue") });
        Assert.Equal((1, 0, 0), Fetched());
        Host.Step();
        Assert.Equal((3, 400, 900), Fetched());

        req.levelLog = 3;
        screen.logout();
        Assert.False(Idnet.User.LoggedIn());
        Assert.Equal(1, req.levelLog);
        screen.guest();
        Host.Step();
        Assert.Equal("main_menu", Application.loadedLevelName);
    }

    [Fact]
    public void ProgressMirrorReadsPlayerPrefsSignedOutAndTheCloudSignedIn()
    {
        // Signed out, the mirror reads level 1 and the PlayerPrefs points and best; alreadyview is
        // already 1 right after the object is made, before any frame.
        Game.Open("nivs");
        PlayerPrefs.SetInt("pointsPref", 300);
        PlayerPrefs.SetInt("bestPref", 700);
        Scenes.Make("data", typeof(get_data));
        Assert.Equal(1, req.alreadyview);
        Host.Step();
        Assert.Equal((1, 300, 700), (req.nivele, req.puncte, req.best));

        Cloud(4, 50, 800);
        // get_levelLog is put back to 1 after Cloud, so the unchanged nivele after 49 frames shows
        // the cloud values are not read until the fiftieth frame.
        IdnetSample.get_levelLog = 1;
        Host.Step(49);
        Assert.Equal(1, req.nivele);
        Host.Step();
        Assert.Equal((4, 50, 800), (req.nivele, req.puncte, req.best));
    }

    static bool[] Buttons() => Enumerable.Range(1, 8).Select(i => Shown("Button_" + i)).ToArray();

    [Fact]
    public void LevelSelectShowsTheOpenLevelsAndLoadsTheChosenOne()
    {
        Game.Open("nivs");
        Scenes.Nivs();
        PlayerPrefs.SetInt("levPref", 3);
        Host.Step();
        Assert.Equal(new[] { true, true, true, false, false, false, false, false }, Buttons());

        Cloud(5, 0, 0);
        IdnetSample.GetUserDataFromTheStart();
        Host.Step();
        Assert.Equal(5, Buttons().Count(b => b));
        Game.Get<levAccessing>("levels").goto_5();
        Host.Step();
        Assert.Equal("lev_05", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelectKeepsTheButtonsForALevelOutsideOneToEight()
    {
        Game.Open("nivs");
        Scenes.Make("levels", typeof(levAccessing));
        for (int i = 1; i <= 8; i++) Scenes.Make("Button_" + i);
        // Level 9 has no button of its own; the test expects the two buttons shown for level 2 to
        // stay as they were.
        req.levelLog = 2;
        Host.Step();
        req.levelLog = 9;
        Host.Step();
        Assert.Equal(2, Buttons().Count(b => b));
    }
    [Fact]
    public void LevelUnlocksFollowTheSavedIndexAndEachCorrectionUnlocksItsLevel()
    {
        Game.Open("main_menu");
        // A saved index of 2 sets n_1 to n_3 to 1 and the rest to 0, one more open level than the
        // index.
        PlayerPrefs.SetInt("levButs", 2);
        logo unlocks = Scenes.Make("logo", typeof(logo)).GetComponent<logo>();
        Host.Step();
        Assert.Equal(new[] { 1, 1, 1, 0, 0, 0, 0, 0 },
            new[] { unlocks.n_1, unlocks.n_2, unlocks.n_3, unlocks.n_4, unlocks.n_5, unlocks.n_6, unlocks.n_7, unlocks.n_8 });

        // corect_4 opens level 4 alone (n_5 stays 0) and raises levButs from 2 to 3; the later
        // corect_2 leaves it at 3, so a lower correction does not lower the saved index.
        unlocks.corect_4();
        Host.Step();
        Assert.Equal(1, unlocks.n_4);
        Assert.Equal(0, unlocks.n_5);
        Assert.Equal(3, PlayerPrefs.GetInt("levButs"));
        unlocks.corect_2();
        Assert.Equal(3, PlayerPrefs.GetInt("levButs"));
        // Static fields outlive the test, so they are reset for later tests in the same process.
        logo.nivelulDesfacut_2 = logo.nivelulDesfacut_3 = logo.nivelulDesfacut_4 = 0;
    }

    static exchange Results()
    {
        Scenes.Save();
        return Game.Get<exchange>("results");
    }

    [Fact]
    public void ResultsScreenShowsAGuestsProgressAndLeadsBackToTheMenu()
    {
        Game.Open("save");
        exchange results = Results();
        req.levelLog = 2;
        req.pointsLog = 300;
        req.bestLog = 500;
        Host.Step(2);
        Assert.Equal(new[] { "Guest", "2", "300", "500" },
            new[] { "log_data_0", "log_data_2", "log_data_3", "log_data_4" }.Select(n => Game.Get<Text>(n).text));
        results.laMenu();
        Host.Step();
        Assert.Equal("main_menu", Application.loadedLevelName);
    }

    [Fact]
    public void SubmittingKeepsTheHigherLevelAndBestThenPostsThem()
    {
        Game.Open("save");
        Cloud(3, 100, 800);
        exchange results = Results();
        Host.Step(50);
        Assert.Equal(Environment.UserName, Game.Get<Text>("log_data_0").text);
        Assert.Equal((3, 100, 800), Fetched());

        // Submitting level 4, points 250 and best 700 over the cloud's 3, 100 and 800 stores 4,
        // 250 and 800: the higher level, the new points and the higher best, which the leaderboard
        // line then shows.
        req.levelLog = 4;
        req.pointsLog = 250;
        req.bestLog = 700;
        results.submit();
        Host.Step();
        Assert.Equal("save_sb", Application.loadedLevelName);
        IdnetSample.GetUserDataFromTheStart();
        Assert.Equal((4, 250, 800), Fetched());
        Assert.Contains(Environment.UserName + " 800", Game.Output(() => Idnet.I.Leaderboard(null, null, null, null)));
    }

    [Fact]
    public void AchievementsOpenTheLeaderboardAndSignedOutSwitchTheSubmitAndAchievementObjects()
    {
        Game.Open("save");
        exchange results = Results();
        Host.Step();
        // The button is hidden first so the test can see achieve() show it again while signed out;
        // after sign-in and one frame, the two objects swap.
        results.achievment_butt.SetActive(false);
        results.achieve();
        Host.Step();
        Assert.True(results.achievment_butt.activeSelf);
        Assert.False(results.text_toSubmit.activeSelf);
        Idnet.I.LoginRegister();
        Host.Step();
        Assert.False(results.achievment_butt.activeSelf);
        Assert.True(results.text_toSubmit.activeSelf);
    }

    static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    static string Posted(string identity)
    {
        int port = FreePort();
        using var server = new HttpListener();
        server.Prefixes.Add($"http://127.0.0.1:{port}/");
        server.Start();
        Game.Open("save");
        // req gets the local server's address and values with a space in the identity and name and
        // an ampersand in the password, so escaping shows in the captured request.
        req.pathLog = $"http://127.0.0.1:{port}";
        (req.identittyLog, req.nameLog, req.passLog) = (identity, "Ana Maria", "p&ss");
        (req.levelLog, req.pointsLog, req.bestLog) = (2, 300, 500);
        refresh post = Scenes.Make("post", typeof(refresh)).GetComponent<refresh>();
        Host.Step();
        post.getData();
        Task<HttpListenerContext> request = server.GetContextAsync();
        // A guest is expected to send nothing, so the wait is cut to 500 ms; if no request
        // arrives, the result is null.
        if (!request.Wait(identity == "guestnone" ? 500 : 10000)) return null;
        string body = new StreamReader(request.Result.Request.InputStream).ReadToEnd();
        request.Result.Response.Close();
        return request.Result.Request.RawUrl + " " + body;
    }

    [Fact]
    public void ProgressPostSendsTheEscapedValuesToTheServerWithThePasswordOutOfTheAddress()
    {
        // Spaces become '+' and the password's '&' becomes %26; the password travels in the body,
        // not in the address.
        Assert.Equal("/data/refresh.php?&identity=hero+one&name=Ana+Maria&data_1=2&data_2=300&data_3=500 pass=p%26ss",
            Posted("hero one"));
    }

    [Fact]
    public void ProgressPostSendsNothingForAGuest()
    {
        Assert.Null(Posted("guestnone"));
    }

    [Fact]
    public void CloudProgressRoundTripsThroughPositionAndANewUserReadsLevelOne()
    {
        Game.Open("main_menu");
        Scenes.Make("idnet", typeof(IdnetSample));
        Assert.False(Idnet.User.LoggedIn());
        Idnet.I.LoginRegister();
        // Deleting "Position" makes this a new user: the fetch gives level 1 with 0 points and 0
        // best, and the save_ fields read the same afterwards.
        Idnet.I.DeleteKey("Position", null);
        IdnetSample.GetUserDataFromTheStart();
        Assert.Equal((1, 0, 0), Fetched());
        Assert.Equal((1, 0, 0), (IdnetSample.save_levelLog, IdnetSample.save_pointsLog, IdnetSample.save_bestLog));

        (IdnetSample.save_levelLog, IdnetSample.save_pointsLog, IdnetSample.save_bestLog) = (3, 120, 900);
        IdnetSample.SaveUserDataFromTheStart();
        IdnetSample.GetUserDataFromTheStart();
        Assert.Equal((3, 120, 900), Fetched());
        (IdnetSample.submit_levelLog, IdnetSample.submit_pointsLog, IdnetSample.submit_bestLog) = (4, 50, 950);
        IdnetSample.SaveUserDataFromTheSubmit();
        IdnetSample.GetUserDataFromTheStart();
        Assert.Equal((4, 50, 950), Fetched());
        Assert.Contains(Environment.UserName + " 950", Game.Output(() => Idnet.I.Leaderboard(null, null, null, null)));
        Idnet.I.Logout();
        IdnetSample.GetUserDataFromTheStart();
        Assert.Equal((4, 50, 950), Fetched());
    }
}
