/*
 * Checks the menu and help scenes and the sound setting. Most tests open a scene through Drive and
 * click named buttons. The persistence test instead starts the built program twice as separate
 * dotnet processes, feeding commands on standard input, so the sound setting must carry over from
 * one process to the next. The slide and help-image tests advance time in fixed waits and read the
 * sprite or colour after each.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Drive
{
    [Fact]
    public void ProgramOpensOnMenuWithNormalTime()
    {
        Open("menu");
        Assert.Equal("menu", Scene);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.02f, Time.fixedDeltaTime);
    }

    [Fact]
    public void MenuButtonsOpenScenesAndEscapeQuits()
    {
        Open("menu");
        Run("click menu BTN_SHOP", "wait 0.1");
        Assert.Equal("products", Scene);
        Open("menu");
        Run("click menu BTN_GAME", "wait 0.1");
        Assert.Equal("help", Scene);
        Open("menu");
        // BTN_Obratro prints an "open URL:" line, and Escape on the menu sets Host.quit instead of
        // changing scene.
        Run("click menu BTN_Obratro", "key Escape");
        Assert.Contains("open URL: http://www.studio.example", output.ToString());
        Assert.True(Host.quit);
    }

    [Fact]
    public void HelpStartsTheGameAndEscapeGoesBack()
    {
        Open("help");
        Run("click Help BTN_Start", "wait 0.1");
        Assert.Equal("game", Scene);
        Open("help");
        Run("key Escape", "wait 0.1");
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void SoundButtonFlipsStoredSettingAndSonObject()
    {
        Open("menu");
        Assert.Equal("soundOn", Get<Image>("ButtonSon").sprite.name);
        // Each click flips the sound setting: the button's sprite, the stored "son" value, and the
        // components on Son.
        Run("click ButtonSon SonButton", "wait 0.1");
        Assert.Equal("soundOff", Get<Image>("ButtonSon").sprite.name);
        Assert.Equal(0, PlayerPrefs.GetInt("son"));
        Assert.False(Get<AudioListener>("Son").enabled);
        Assert.False(Get<AudioSource>("Son").enabled);
        Run("click ButtonSon SonButton", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("son"));
        Assert.True(Get<AudioSource>("Son").enabled);
        // Going to help and back reloads the menu, and exactly one object tagged "son" must remain
        // afterwards.
        Run("click menu BTN_GAME", "wait 0.1", "key Escape", "wait 0.1");
        Assert.Single(GameObject.FindGameObjectsWithTag("son"));
    }

    [Fact]
    public void SoundSettingLastsToTheNextRunOfTheProgram()
    {
        // The first run turns sound off. The second run's show output must list the off sprite and
        // Son's disabled components.
        RunProgram("click ButtonSon SonButton\nwait 0.1\n");
        string next = RunProgram("show\n");
        Assert.Contains("ButtonSon at (2.00, 4.00, 0.00) sprite soundOff", next);
        Assert.Contains("Son [son] at (0.00, 0.00, 0.00) off: AudioListener off: AudioSource", next);
    }

    static string RunProgram(string input)
    {
        // The program is looked for beside the test assembly. Input is written in full and stdin
        // closed before reading, so the program reaches end of input, and stdout is read to the
        // end before WaitForExit.
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
        using Process program = Process.Start(start);
        program.StandardInput.Write(input);
        program.StandardInput.Close();
        string printed = program.StandardOutput.ReadToEnd();
        program.WaitForExit();
        return printed;
    }

    [Fact]
    public void SlideShowsSpritesInTurnAndWraps()
    {
        Open("menu");
        // slideImage changes sprite every 2 s, going from slide3 back to slide1, with slideAnim
        // playing at each check.
        foreach (string sprite in new[] { "slide1", "slide2", "slide3", "slide1" })
        {
            Assert.Equal(sprite, Get<SpriteRenderer>("slideImage").sprite.name);
            Assert.Equal("slideAnim", Get<Animation>("slideImage").playing);
            Run("wait 2");
        }
    }

    [Fact]
    public void HelpImageCyclesColours()
    {
        Open("help");
        // After an initial 1.5 s, the colour is read once per second: red, green, blue, then
        // white.
        Run("wait 1.5");
        foreach (Color colour in new[] { Color.red, Color.green, Color.blue, Color.white })
        {
            Run("wait 1");
            Assert.Equal(colour, Get<Image>("helpImage").color);
        }
    }
}
