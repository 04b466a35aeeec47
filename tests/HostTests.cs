using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HostTests
{
    public HostTests()
    {
        File.Delete(PlayerPrefs.path);
        AudioManager.instance = null;
        GameObject.scene.Clear();
        Time.timeScale = 1;
        Application.quitting = false;
    }

    // Runs the program on these input lines and gives the lines it printed.
    static string[] Run(string input)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Host.Main();
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void MainMenuOpensEachSceneAndEndGameQuits()
    {
        Assert.StartsWith("FlarpyDick", Run("StartGame")[1]);
        var scenes = Run("LeaderBoard\nback\nSettings\nback\ncredit\nback\nEndGame\nStartGame").Select(l => l.Split(" | ")[0]);
        Assert.Equal(new[] { "MainMenu", "LeaderBoard", "MainMenu", "Settings", "MainMenu", "Credit", "MainMenu", "MainMenu" }, scenes);
    }

    [Fact]
    public void LeaderBoardShowsSavedBestScore()
    {
        Assert.Equal("LeaderBoard | music 1 | 0", Run("LeaderBoard")[1]);
        PlayerPrefs.SetInt("score", 7);
        Assert.Equal("LeaderBoard | music 1 | 7", Run("LeaderBoard")[1]);
    }

    [Fact]
    public void SettingsSetsAndSavesVolume()
    {
        var lines = Run("Settings\nvolumeController 0\nvolumeController 0.5");
        Assert.Equal("Settings | music 1 | slider 1 | ", lines[1]);
        Assert.Equal("Settings | music 0 | slider 1 | 0", lines[2]);
        Assert.Equal("Settings | music 0.5 | slider 1 | 50", lines[3]);
        Assert.Equal("Settings | music 0.5 | slider 0.5 | ", Run("Settings")[1]);
    }

    [Fact]
    public void OneMusicLivesThroughScenesAndStartsAtSavedVolume()
    {
        Run("Settings\nvolumeController 0.3\nback");
        Assert.Same(AudioManager.instance.gameObject, GameObject.scene.Single(g => g.name == "Music"));
        AudioManager.instance = null;
        GameObject.scene.Clear();
        Assert.Equal("MainMenu | music 0.3", Run("")[0]);
    }
}
