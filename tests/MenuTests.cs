/*
 * Tests that drive the menu scene through typed commands sent to Program, then check object
 * visibility, label texts, the Engine log and the quit flag. Session clears PlayerPrefs when each
 * test class instance is built, and Start must run before Do. Program, Engine and PlayerPrefs are
 * shared statics, so tests run one at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's scenes with typed commands, each test from a fresh start and no saved prefs.</summary>
public abstract class Session
{
    protected Session() => PlayerPrefs.DeleteAll();

    /// <summary>
    /// Calling Start a second time in one test relaunches the program, but the prefs are cleared
    /// only in the constructor, so values set earlier in the test still apply.
    /// </summary>
    protected static void Start(params string[] commands)
    {
        Program.Begin();
        Do(commands);
    }

    /// <summary>Typed commands; one argument may hold several, split by commas.</summary>
    protected static void Do(params string[] commands)
    {
        // For example, "click arcade,click back" becomes two commands. Parts are not trimmed, so a
        // space after a comma stays in the next command.
        foreach (var c in commands.SelectMany(c => c.Split(',')))
            Program.Run(c);
    }

    protected static GameObject Find(string name) => Engine.Find(name);
    /// <summary>
    /// activeInHierarchy is false when any parent is inactive. Checks that need the object's own
    /// flag use activeSelf instead.
    /// </summary>
    protected static bool Shown(string name) => Find(name).activeInHierarchy;
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
    /// <summary>
    /// Counts only entries that equal the line exactly.
    /// </summary>
    protected static int Logged(string line) => Engine.log.Count(l => l == line);
}

public class MenuTests : Session
{
    [Fact]
    public void MenuStartShowsSavedBestScoresAndRereadsThem()
    {
        PlayerPrefs.SetInt("highscore", 7);
        PlayerPrefs.SetInt("highscore3", 3);
        Start("wait 0.02");
        // Start with a short wait logs exactly five entries. Later tests use Skip(5) to look only
        // at what their clicks added.
        Assert.Equal(new[] { "scene menu", "startapp load", "startapp init", "startapp load", "play music" }, Engine.log);
        Assert.True(Shown("mainhud"));
        Assert.DoesNotContain(new[] { "quitepanel", "arcadeplaypanel", "singleplaypanel", "timeplaypanel", "arcadelevelspanel", "highscorepanel" }, Shown);
        // highscore2 was never set, so its label shows "0".
        Assert.Equal(new[] { "7", "0", "3" }, new[] { Text("highscore"), Text("highscore2"), Text("highscore3") });
        PlayerPrefs.SetInt("highscore2", 5);
        // Another short wait makes the menu read the prefs again, so the new value appears without
        // a restart.
        Do("wait 0.02");
        Assert.Equal("5", Text("highscore2"));
    }

    [Fact]
    public void ModeButtonsOpenTheirPanelsAndBackReturns()
    {
        Start("wait 0.02");
        foreach (var (mode, panel, back) in new[] { ("arcade", "arcadeplaypanel", "back"), ("oneball", "singleplaypanel", "backsingle"), ("timeout", "timeplaypanel", "backtime") })
        {
            Do("click " + mode);
            Assert.True(Shown(panel));
            Assert.False(Shown("mainhud"));
            Do("click " + back);
            Assert.False(Shown(panel));
            Assert.True(Shown("mainhud"));
        }
        Do("click arcade", "click playarcade");
        Assert.True(Shown("arcadelevelspanel"));
        Assert.False(Shown("arcadeplaypanel"));
        Do("click backarrow", "click back", "click oneball", "click playsingle");
        Assert.True(Shown("singlelevelspanel"));
        Do("click backarrowsingle");
        Assert.True(Shown("singleplaypanel"));
        Assert.False(Shown("singlelevelspanel"));
    }

    [Fact]
    public void LevelButtonLoadsItsModeWithTheBannerHidden()
    {
        Start("click oneball", "click playsingle", "click single1");
        Assert.Equal(1, loadlevels.levelselected);
        Assert.Equal("oneball", Application.loadedLevelName);
        // Hiding the banner is logged before the scene change.
        Assert.Equal(new[] { "admob hide banner", "scene oneball" }, Engine.log.Skip(5));
    }

    [Fact]
    public void LockedLevelsCannotBePicked()
    {
        PlayerPrefs.SetInt("unlock", 3);
        // With unlock at 3, arcade4 leaves the menu scene loaded while arcade3 loads arcade.
        Start("click arcade", "click playarcade", "click arcade4");
        Assert.Equal("menu", Application.loadedLevelName);
        Do("click arcade3");
        Assert.Equal(("arcade", 3), (Application.loadedLevelName, loadlevels.levelselected));

        // The second launch keeps unlock at 3, yet single2 still does not load.
        Start("click oneball", "click playsingle", "click single2");
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void PlaytimeShowsTheLoadingScreenAndLoadsTimemode()
    {
        Start("click timeout");
        var loading = Find("Loadingscreen");
        Do("click playtime");
        Assert.True(loading.activeSelf);
        Assert.Equal("timemode", Application.loadedLevelName);
        Assert.Equal(1, Logged("admob hide banner"));
    }

    [Fact]
    public void BestScorePanelsOpenAndClose()
    {
        Start("wait 0.02");
        foreach (var (open, panel, cross) in new[] { ("highscorearcade", "highscorepanel", "crossarcade"), ("highscoresingle", "highscorepanel1", "crosssingle"), ("highscoreetime", "highscorepanel2", "crosstime") })
        {
            Do("click " + open);
            Assert.True(Shown(panel) && Shown(cross));
            Do("click " + cross);
            Assert.False(Find(panel).activeSelf || Find(cross).activeSelf);
        }
    }

    [Fact]
    public void QuitPromptTogglesOnEscapeAndQuiteeAsksWithoutMusic()
    {
        Start("escape");
        Assert.True(Shown("quitepanel"));
        // The first escape logs show, load and close entries after the startup five.
        Assert.Equal(new[] { "startapp show", "startapp load", "startapp close" }, Engine.log.Skip(5));
        Do("escape");
        Assert.False(Shown("quitepanel"));

        Start("click quitee");
        Assert.True(Shown("quitepanel"));
        // Quitee stops the music before the prompt, and clicking no plays it again.
        Assert.Equal("stop music", Engine.log.Last());
        Do("click no");
        Assert.False(Shown("quitepanel"));
        Assert.Equal("play music", Engine.log.Last());
        Do("click quitee", "click yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void StoreLinksOpenTheirAddresses()
    {
        Start("click moree", "click fruit", "click Golf");
        // All three store buttons log a URL with the same store prefix.
        Assert.Equal(3, Engine.log.Count(l => l.StartsWith("url https://play.google.com/store/apps/")));
        Assert.Contains("url https://play.google.com/store/apps/details?id=com.games.archery.fruits.shooter.free", Engine.log);
    }

    [Fact]
    public void BackKeyQuitsUnlessStartAppTookThePress()
    {
        Start("escape");
        Assert.False(Engine.quit);
        // The first escape is taken by the startapp panel, so only this second press sets the quit
        // flag.
        Do("escape");
        Assert.True(Engine.quit);
    }
}
