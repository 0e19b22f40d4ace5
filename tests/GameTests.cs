/*
 * Drives the game through the same typed commands as the example: each test picks a mode and level
 * in the menu, then plays throws, hoop passes and collisions. It then checks HUD texts, saved
 * values, time scale, shown objects and the event log. Start, Do, Find, Text, Shown and Logged
 * come from the Session base class. Wait lengths follow Program.Run: wait S runs S×60 frames,
 * rounded, so wait 0.02 is exactly one frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Session
{
    /// <summary>
    /// The press lands on the ball's screen point: viewport 0.5 and 0.12 on the 800x600 screen is
    /// (400, 72). The release is 100 pixels to the right, a sideways swipe.
    /// </summary>
    const string Throw = "press 400 72,release 500 72";

    /// <summary>Picks a mode and level in the menu, as a player would, and runs the scene's first frame.</summary>
    static shoot1 Play(string mode, int level = 1)
    {
        // Both unlock keys are set to the level, so its button and every lower one are
        // interactable when the picker starts.
        PlayerPrefs.SetInt("unlock", level);
        PlayerPrefs.SetInt("unlockk", level);
        Start("click " + mode);
        // Time mode has no level panel. A level click sets levelselected and loads the scene at
        // the end of that frame, and the one-frame wait below then runs the new scene's Start
        // calls.
        Do(mode == "timeout" ? "click playtime" : mode == "arcade" ? "click playarcade,click arcade" + level : "click playsingle,click single" + level);
        Do("wait 0.02");
        return Find("ball").GetComponent<shoot1>();
    }

    static float Meter => Find("meter").GetComponent<Slider>().value;

    /// <summary>The largest change of the meter in one frame over a few frames, in units a second.</summary>
    static float MeterSpeed() => Enumerable.Range(0, 10).Max(_ => { var v = Meter; Do("wait 0.02"); return Math.Abs(Meter - v); }) * 60;

    [Fact]
    public void SetupFollowsSceneAndLevel()
    {
        var s = Play("arcade", 9);
        // Targets and shot counts follow mode and level: arcade level 9 gets target 36 and 9
        // shots, and one-ball level 1 gets target 8 and a single shot.
        Assert.Equal(("Target 36", "Level 9", 9), (Text("target"), Text("level"), s.availableshots));
        Assert.InRange(MeterSpeed(), 59.9, 70);
        s = Play("oneball", 1);
        Assert.Equal(("Target 8", "Level 1", 1), (Text("target"), Text("level"), s.availableshots));
    }

    [Fact]
    public void MeterSwingsBetween85And115UntilAPressOnTheBall()
    {
        Play("arcade");
        var values = new List<float>();
        // 480 one-frame waits cover eight seconds. The minimum is taken only after the top, so it
        // measures the swing back down.
        for (int i = 0; i < 480; i++)
        {
            Do("wait 0.02");
            values.Add(Meter);
        }
        int top = values.IndexOf(values.Max());
        Assert.InRange(values[top], 114.66, 115);
        Assert.InRange(values.Skip(top).Min(), 84.66, 85);
        // A press on the ball stops the meter; a whole second later the value has not moved at
        // all.
        Do("press 400 72");
        var frozen = Meter;
        Do("wait 1");
        Assert.Equal(frozen, Meter);
    }

    [Fact]
    public void ThrowUsesSwipeAndMeterOncePerThrow()
    {
        var s = Play("arcade");
        Do(Throw);
        var body = Find("ball").GetComponent<Rigidbody>();
        var power = Meter;
        // Forward speed is 0.15 times the meter value. The 100-pixel swipe to the right gives a
        // sideways speed between 1% and 10% of it, and the throw doubles timeScale and logs the
        // throw sound last.
        Assert.Equal(0.15f * power, body.velocity.z, 3);
        Assert.InRange(body.velocity.x, 0.01f * power, 0.1f * power);
        Assert.Equal((2f, "sound throw"), (Time.timeScale, Engine.log.Last()));
        var sideways = body.velocity.x;
        // A second swipe, now to the left, during the same throw changes nothing and plays no
        // second sound.
        Do("press 400 72,release 200 72");
        Assert.Equal(sideways, body.velocity.x);
        Assert.Equal(1, Logged("sound throw"));
    }

    [Fact]
    public void PressOffTheBallThrowsNothing()
    {
        Play("arcade");
        // (100, 500) is far from the ball's point (400, 72), so neither a velocity nor a throw
        // sound appears.
        Do("press 100 500,release 300 500");
        Assert.Equal(Vector3.zero, Find("ball").GetComponent<Rigidbody>().velocity);
        Assert.Equal(0, Logged("sound throw"));
    }

    [Fact]
    public void HoopScoresAndSavesTheBestScore()
    {
        Play("arcade");
        Do("leave ball hoop");
        // One hoop pass in arcade is worth 2, and it is saved at once as the best arcade score.
        Assert.Equal(("2", "Highscore : 2", 2), (Text("score"), Text("highscore"), PlayerPrefs.GetInt("highscore")));
        Assert.Equal(1, Logged("sound hoop"));
    }

    [Fact]
    public void EachModeScoresItsStepsUnderItsOwnBestScore()
    {
        // Each mode keeps its own best. One-ball scores 4 a hoop under highscore2, and time mode
        // scores 5 under highscore3, where the preset 20 is higher and stays. Arcade's highscore
        // is left at 0.
        PlayerPrefs.SetInt("highscore3", 20);
        Play("oneball");
        Do("leave ball hoop");
        Assert.Equal(("4", "Highscore : 4"), (Text("score"), Text("highscore")));
        Play("timeout");
        Do("leave ball hoop");
        Assert.Equal(("5", "Highscore : 20"), (Text("score"), Text("highscore")));
        Assert.Equal((0, 4, 20), (PlayerPrefs.GetInt("highscore"), PlayerPrefs.GetInt("highscore2"), PlayerPrefs.GetInt("highscore3")));
    }

    [Fact]
    public void ShieldEndsTheThrowUsesAShotAndResetsAfterOneAndAHalfSeconds()
    {
        var s = Play("arcade");
        var ball = Find("ball");
        var start = ball.transform.position;
        // A shield hit during a throw sets the camera's second animation and stops the follow. It
        // also puts timeScale back to 1 and takes a shot, hiding the fifth ball icon. After 1.5 s
        // the camera, the ball and the meter are back where the scene began.
        Do(Throw, "hit ball shield");
        Assert.True(Find("camera").GetComponent<Animator>().GetBool("second"));
        Assert.False(Find("camera").GetComponent<camfollow>().enabled);
        Assert.Equal((1f, 4), (Time.timeScale, s.availableshots));
        Assert.False(Shown("ball5"));
        Do("wait 1.5");
        Assert.False(Find("camera").GetComponent<Animator>().GetBool("second"));
        Assert.Equal("(0.50, 32.50, 0.70)", Find("camera").transform.position.ToString());
        Assert.Equal(start, ball.transform.position);
        Assert.False(s.stopslider);
    }

    [Fact]
    public void ShotsAreUsedOnlyByAThrowThatScoredNothingAndOnlyOnce()
    {
        var s = Play("arcade");
        // A throw that passed the hoop keeps its shot even after shield and floor hits, and 1.6 s
        // lets the reset finish before the next throw. Two shield hits on one missed throw then
        // cost a single shot.
        Do(Throw, "leave ball hoop", "hit ball shield", "hit ball floor", "wait 1.6");
        Assert.Equal(5, s.availableshots);
        Do(Throw, "hit ball shield", "hit ball shield");
        Assert.Equal(4, s.availableshots);
    }

    [Fact]
    public void FloorRestoresCameraFollowThrowingAndShield()
    {
        var s = Play("arcade");
        Do(Throw, "hit ball shield");
        Assert.False(Find("shield").GetComponent<MeshCollider>().enabled);
        // The cameras are swapped by hand first, so the assertions show that the floor hit itself
        // brings back camera over camera2.
        Find("camera").SetActive(false);
        Find("camera2").SetActive(true);
        Do("hit ball floor");
        Assert.True(Find("shield").GetComponent<MeshCollider>().enabled);
        Assert.True(Find("camera").GetComponent<camfollow>().enabled);
        Assert.True(Shown("camera") && !Shown("camera2"));
        Assert.Equal((false, 1f), (s.thrown, Time.timeScale));
    }

    [Fact]
    public void CameraEasesToKeepTheBallInView()
    {
        Play("arcade");
        var ball = Find("ball");
        // After the ball moves by (1, 0, 2), 180 frames of easing bring it back to viewport (0.5,
        // 0.12) at depth 6, to two decimals.
        ball.transform.position += new Vector3(1, 0, 2);
        var view = Find("camera").GetComponent<Camera>();
        Assert.NotEqual("(0.50, 0.12, 6.00)", view.WorldToViewportPoint(ball.transform.position).ToString());
        Do("wait 3");
        Assert.Equal("(0.50, 0.12, 6.00)", view.WorldToViewportPoint(ball.transform.position).ToString());
    }

    [Fact]
    public void ReachingTheTargetShowsOneAdPausesAndNextLoadsTheFollowingLevel()
    {
        Play("arcade");
        // Five hoops at 2 each make 10, enough for level 1. The panel hides the HUD, and within 4
        // s one ad shows and time stops. Next then loads level 2 with target 14, raises unlock to
        // 2 and logs the arcade scene a second time.
        for (int i = 0; i < 5; i++)
            Do("leave ball hoop");
        Assert.True(Shown("loadnextpanel"));
        Assert.False(Shown("hud"));
        Do("wait 4");
        Assert.Equal((1, 0f), (Logged("unityads show"), Time.timeScale));
        Do("click next", "wait 0.02");
        Assert.Equal(("Target 14", 2, 2), (Text("target"), loadlevels.levelselected, PlayerPrefs.GetInt("unlock")));
        Assert.Equal(2, Logged("scene arcade"));

        // At level 10, twenty hoops reach target 40, and next stays on level 10 instead of going
        // past it.
        Play("arcade", 10);
        for (int i = 0; i < 20; i++)
            Do("leave ball hoop");
        Do("wait 2.1", "click next", "wait 0.02");
        Assert.Equal(("Target 40", 10), (Text("target"), loadlevels.levelselected));
    }

    [Fact]
    public void CompletionWaitsForTheTargetAndUnlocksOnlyRise()
    {
        Play("oneball");
        // One-ball level 1 needs 8: one hoop of 4 is not enough, the second completes it, and next
        // raises unlockk to 2. With unlock already at 5, completing arcade level 1 leaves it at 5.
        Do("leave ball hoop");
        Assert.False(Shown("loadnextpanel"));
        Do("leave ball hoop", "wait 2.1", "click next");
        Assert.Equal(2, PlayerPrefs.GetInt("unlockk"));

        Play("arcade");
        PlayerPrefs.SetInt("unlock", 5);
        for (int i = 0; i < 5; i++)
            Do("leave ball hoop");
        Do("wait 2.1", "click next");
        Assert.Equal(5, PlayerPrefs.GetInt("unlock"));
    }

    [Fact]
    public void TimeModeClockCountsDownAndTheMeterSpeedsUp()
    {
        Play("timeout");
        // Time mode starts with a slower meter, 20 to 30 units a second. After the first second
        // the clock text is the whole part of timeup, 98, and after 82 s the meter runs at 70 to
        // 80.
        Assert.InRange(MeterSpeed(), 19.9, 30);
        Do("wait 1");
        Assert.Equal(((int)shoot1.timeup).ToString(), Text("time"));
        Assert.Equal("98", Text("time"));
        Do("wait 81");
        Assert.InRange(MeterSpeed(), 69.9, 80);
    }

    [Fact]
    public void LosingTheBallEndsTheGameWithOneInterstitial()
    {
        var s = Play("oneball");
        Do(Throw, "hit ball shield");
        // Losing the only ball leaves ballleft at 0. The game-over panel appears between 0.9 and
        // 2.9 s later with one interstitial, "stop music" is the last log line and timeScale is 0.
        Assert.Equal(0, s.ballleft);
        Do("wait 0.9");
        Assert.False(Shown("gameoverpanel"));
        Do("wait 2");
        Assert.Equal(1, Logged("heyzap show default"));
        Assert.True(Shown("gameoverpanel"));
        Assert.False(Shown("hud"));
        Assert.Equal(("stop music", 0f), (Engine.log.Last(), Time.timeScale));
    }

    [Fact]
    public void GameEndsWhenArcadeShotsOrTheClockRunOut()
    {
        var s = Play("arcade");
        // Five missed throws, each followed by a 1.6 s reset, use every arcade shot and end the
        // game. The time mode's game ends between 99 and 101 s.
        for (int i = 0; i < 5; i++)
            Do(Throw, "hit ball shield", "hit ball floor", "wait 1.6");
        Assert.Equal(0, s.availableshots);
        Assert.False(Shown("ball1"));
        Assert.True(Shown("gameoverpanel"));

        Play("timeout");
        Do("wait 99");
        Assert.False(Shown("gameoverpanel"));
        Do("wait 2");
        Assert.True(Shown("gameoverpanel"));
    }

    [Fact]
    public void PauseStopsTheGameAndResumeReenablesThrowingLater()
    {
        var s = Play("arcade");
        // Escape right after a throw pauses: the log ends with a StartApp load and then the music
        // stop, timeScale is 0 and the pause panel replaces the HUD. Resume restarts the music and
        // time while the throw is still flagged, and three frames later thrown and stopslider are
        // both clear. Escape on the pause panel leaves timeScale at 1.
        Do(Throw, "escape");
        Assert.Equal(("startapp load", "stop music", 0f), (Engine.log[^2], Engine.log[^1], Time.timeScale));
        Assert.True(Shown("pausepanel") && !Shown("hud"));
        Do("click resume");
        Assert.Equal(("play music", 1f), (Engine.log.Last(), Time.timeScale));
        Assert.True(!Shown("pausepanel") && Shown("hud") && s.thrown);
        Do("wait 0.05");
        Assert.False(s.thrown || s.stopslider);
        Do("click pause", "escape");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RestartReloadsTheSceneAndMainmenuGoesBack()
    {
        Play("arcade");
        // Restart reloads the arcade scene, logging it a second time, with a new shoot1 whose
        // counthit is 0. Mainmenu then returns to the menu scene.
        Do("leave ball hoop", "click pause", "click restart", "wait 0.02");
        Assert.Equal((2, 0), (Logged("scene arcade"), Find("ball").GetComponent<shoot1>().counthit));
        Do("click pause", "click mainmenu");
        Assert.Equal("menu", Application.loadedLevelName);
    }
}
