/*
 * Drives the level select by tapping play on the main menu, then checks what it writes to prefs,
 * its music, the grid on each page, the stars by score, locked levels, the choice of a level, the
 * way back and the asynchronous start. Each test begins from a fresh Game on 800x480 with empty
 * prefs, built by the base constructor.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelsMenuTests : ExampleTest
{
    /// <summary>Taps play on the main menu and runs the level select's first frame.</summary>
    private string[] Open(params string[] before)
    {
        // Prefs typed here are already set when scene 2 builds and starts.
        Type(before);
        // The tap (240,360) lies inside the 160,319,160,79 play button, and scene 2 loads at the
        // end of that frame.
        Type("click 240 360");
        // The empty line runs the level select's first frame, so show lists what that frame drew.
        return Type("", "show", "prefs");
    }

    /// <summary>The texture names that the level grid drew, in order.</summary>
    private static string Grid(string[] screen)
    {
        // Only level buttons, lock buttons and star textures are kept. "button level1
        // 40,259,70,76" contributes "level1".
        return string.Join(" ", screen.Where(line => line.StartsWith("button level") || line.StartsWith("button locked") || line.Contains("-stars")).Select(line => line.Split(' ')[1]));
    }

    [Fact]
    public void OpeningResetsTheRunUnlocksLevelOneAndFollowsTheSoundChoice()
    {
        Assert.Equal("music played", Open()[0]);
        // The escape returns to the main menu, the empty line runs its frame, and (240,280)
        // switches the sound off before the menu is opened again.
        Type("escape", "", "click 240 280");
        var opened = Open("set RespawnCounter 4", "set TriggerCounter 2", "set RewardedVideo true");
        Assert.Equal("music stopped", opened[0]);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        // The typed values 4, 2 and true are all overwritten when the menu opens.
        Assert.Contains("RespawnCounter=0", opened);
        Assert.Contains("TriggerCounter=", opened);
        Assert.Contains("RewardedVideo=false", opened);
        Assert.Contains("LockedLevel1=1", opened);
    }

    [Fact]
    public void PageOneDrawsLevelsOneToSixAndPageTwoLevelsSevenToTen()
    {
        var page1 = Open();
        Assert.Equal("level1 off-stars off-stars off-stars level2 locked level3 locked level4 locked level5 locked level6 locked", Grid(page1));
        Assert.Equal(new[] { "40,259,70,76", "170,259,70,76", "280,259,70,76", "40,340,70,76", "170,340,70,76", "280,340,70,76" },
            page1.Where(line => line.StartsWith("button level")).Select(line => line.Split(' ')[2]));
        GameObject.Find("LevelsMenu").GetComponent<LevelsMenuScript>().Page = 2;
        Assert.Equal(new[] { "level7 130,129,220,120", "level8 430,129,220,120", "level9 130,297,220,120", "level10 430,297,220,120" },
            Type("", "show").Where(line => line.StartsWith("button level")).Select(line => line.Substring(7)));
    }

    [Fact]
    public void StarsFollowTheScoreBandsAndLockedLevelsShowTheLock()
    {
        // The scores sit on the band edges: 50 gives three stars, 30 and 29 fall on either side of
        // the two-star edge, and 10 and 9 on either side of the one-star edge. LockedLevel6 0
        // keeps level 6 locked despite its score.
        var screen = Open("set level1 50", "set LockedLevel2 1", "set level2 30", "set LockedLevel3 1", "set level3 29",
            "set LockedLevel4 1", "set level4 10", "set LockedLevel5 1", "set level5 9", "set LockedLevel6 0", "set level6 50");
        Assert.Equal("level1 on-stars on-stars on-stars level2 on-stars on-stars off-stars level3 on-stars off-stars off-stars " +
            "level4 on-stars off-stars off-stars level5 off-stars off-stars off-stars level6 locked", Grid(screen));
        // Each row's stars sit on the lower part of its buttons (259-335 and 340-416): clear of the row below and on the screen.
        Assert.Contains("texture on-stars 43,307,30,28", screen);
        Assert.Contains("texture on-stars 43,388,30,28", screen);
    }

    [Fact]
    public void ChoosingAnUnlockedLevelShowsLoadingSavesItAndLoadsSceneOne()
    {
        Open();
        // (205,290) falls inside the locked level 2 button (170-240, 259-335), so nothing is
        // written and the split leaves one empty line.
        Assert.Equal(new[] { "" }, Type("click 205 290"));
        // (75,290) falls inside level 1 (40-110).
        var chosen = Type("click 75 290", "show", "prefs");
        Assert.Equal("activity indicator started: Large", chosen[0]);
        Assert.Contains("scene 1 level loaded", chosen);
        Assert.Contains("texture loading 600,408,150,28", chosen);
        Assert.Contains("level=1", chosen);
    }

    [Fact]
    public void BackButtonAndEscapeReturnToTheMainMenu()
    {
        Open();
        Assert.Contains("scene 0 main manu loaded", Type("click 40 240"));
        Open();
        Assert.Contains("scene 0 main manu loaded", Type("escape"));
    }

    [Fact]
    public void StartLevelLoadsTheSceneAndFillsTheProgressBar()
    {
        Open();
        var bar = new GameObject("ProgressBar").AddComponent<Renderer>().material;
        var levels = GameObject.Find("LevelsMenu").GetComponent<LevelsMenuScript>();
        // StartCoroutine runs the routine up to its first yield at once.
        levels.StartCoroutine(levels.startLevel(1));
        var output = new List<string>();
        var progress = new List<float>();
        for (var frame = 0; frame < 4; frame++)
        {
            output.AddRange(Type(""));
            progress.Add(bar.GetFloat("_Progress"));
        }
        // Each frame resumes the coroutine before the load adds 0.25, so the bar lags one step
        // behind. On the fourth frame progress reaches 1 and scene 1 loads.
        Assert.Equal(new[] { 0f, 0.25f, 0.5f, 0.75f }, progress);
        Assert.Contains("scene 1 level loaded", output);
    }
}
