/*
 * Checks the main menu through typed taps and the escape key: the prefs it writes and its scaled
 * buttons, the sound toggle, play, the settings panel, share, more games, the exit dialog, and
 * that a tap on no button changes nothing.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : ExampleTest
{
    [Fact]
    public void OpeningWritesTheDefaultsPlaysTheMusicAndScalesTheButtons()
    {
        // The buttons scale with the screen: here play is 256,480,256,120, and on 800x480 it is
        // 160,319,160,79, about a fifth of the width in both.
        Assert.Contains("music played", Start(1280, 720));
        var menu = Type("show", "prefs");
        Assert.Contains("button Start-off 256,480,256,120", menu);
        Assert.Contains("object MainMenu_gif", menu);
        Assert.DoesNotContain("object Setting_gif", menu);
        Assert.DoesNotContain("object Exit_gif", menu);
        // The output ends with a newline, so the last element is empty and ^5..^1 holds the four
        // prefs. Ordinal sorting puts "Steering" before "exit".
        Assert.Equal(new[] { "Steering=button", "exit=off", "exit1=", "music=on" }, menu[^5..^1]);
    }

    [Fact]
    public void OneTapOnTheSoundButtonTogglesTheMusicOnce()
    {
        // Only the tap pass can press a button, so one tap toggles the music exactly once.
        var off = Type("click 240 280", "show");
        Assert.Contains("music stopped", off);
        Assert.DoesNotContain("music played", off);
        Assert.Contains("button Sound-off 175,250,130,60", off);
        Assert.Equal(new[] { "music played", "" }, Type("click 240 280"));
    }

    [Fact]
    public void PlayLoadsTheLevelSelect()
    {
        Assert.Contains("scene 2 levelmanue loaded", Type("click 240 360"));
    }

    [Fact]
    public void SettingsSaveMusicAndSteeringAndTickTheSavedSteering()
    {
        // (80,250) opens the settings panel.
        var panel = Type("click 80 250", "show");
        Assert.Contains("object Setting_gif", panel);
        Assert.Contains("texture Tick 80,390,40,39", panel);
        // Two taps near the same spot switch the music off and then on again.
        Assert.Contains("music=off", Type("click 240 320", "prefs"));
        Assert.Contains("music=on", Type("click 240 330", "prefs"));
        var tilt = Type("click 300 410", "prefs", "show");
        Assert.Contains("Steering=Tilt", tilt);
        // Choosing tilt moves the tick from x 80 to x 280.
        Assert.Contains("texture Tick 280,390,40,39", tilt);
        Assert.Contains("Steering=button", Type("click 100 410", "prefs"));
        // After leaving the panel, play is drawn at its 800x480 size.
        Assert.Contains("button Start-off 160,319,160,79", Type("click 60 260", "show"));
    }

    [Fact]
    public void ShareHandsTheTitleAndStoreUrlToTheShareSheet()
    {
        Assert.Contains("share: Pk Metro Bus https://play.google.com/store/apps/details?id=com.example.citybus.simulator", Type("click 80 390"));
    }

    [Fact]
    public void MoreGamesOpensTheDeveloperPage()
    {
        Assert.Contains("URL opened: https://play.google.com/store/apps/developer?id=Example+Studio", Type("click 80 320"));
    }

    [Fact]
    public void EscapeOpensTheExitDialogWhoseButtonsTryAndQuit()
    {
        var dialog = Type("escape", "show", "prefs");
        Assert.Contains("exit=on", dialog);
        Assert.Contains("object Exit_gif", dialog);
        Assert.DoesNotContain(dialog, line => line.StartsWith("button Start-off") || line.StartsWith("button setting") || line.StartsWith("button rate") || line.StartsWith("button more"));
        Assert.Contains("URL opened: https://play.google.com/store/apps/details?id=com.example.cargotruck", Type("click 365 345"));
        Assert.Contains("exit1=off", Type("escape", "prefs"));
        // The quit path leaves StartAppID at 0, even though 5 was typed just before.
        Assert.Equal(new[] { "application quit", "print: quit", "" }, Type("set StartAppID 5", "escape", "click 365 405"));
        Assert.Equal(0, PlayerPrefs.GetInt("StartAppID"));
        Assert.False(running);
    }

    [Fact]
    public void TapOutsideEveryButtonDoesNothing()
    {
        // (790,10) lies outside every button, so the screen and prefs stay the same.
        Assert.Equal(Type("show", "prefs"), Type("click 790 10", "show", "prefs"));
    }
}
