/*
 * Drives Host.Main with scripted console input and checks the printed lines and the scene objects.
 * Each test first clears the prefs file, the scene list, the shared AudioManager instance and the
 * time scale, then captures console output. The tests cover menu navigation, saved volume, the
 * music object kept across scenes, flapping, pipes and scoring, and the best score kept after a
 * round.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HostTests
{
    readonly StringWriter output = new();

    /// <summary>
    /// xUnit builds a new instance per test, but the engine state is static, so each test resets it
    /// here.
    /// </summary>
    public HostTests()
    {
        File.Delete(PlayerPrefs.path);
        AudioManager.instance = null;
        GameObject.scene.Clear();
        Time.timeScale = 1;
        Console.SetOut(output);
    }

    // Runs the program on this input and gives all the lines it printed.
    string[] Run(string input)
    {
        // An earlier EndGame in the same test leaves quitting true, which would stop Main's loop
        // at once.
        Application.quitting = false;
        Console.SetIn(new StringReader(input));
        Host.Main();
        // The writer is shared across Runs in one test, so each call returns all lines printed so
        // far.
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    static GameObject Find(string name) => GameObject.scene.First(g => g.name == name);

    [Fact]
    public void MenuScenesOpenGoBackAndEndGameQuits()
    {
        var lines = Run("LeaderBoard\nback\nSettings\nback\ncredit\nback\nEndGame\nStartGame");
        Assert.Equal("LeaderBoard | music 1 | 0", lines[1]);
        // The startup line plus seven commands gives eight lines: EndGame quits, so StartGame is
        // never read.
        Assert.Equal(new[] { "MainMenu", "LeaderBoard", "MainMenu", "Settings", "MainMenu", "Credit", "MainMenu", "MainMenu" }, lines.Select(l => l.Split(" | ")[0]));
    }

    [Fact]
    public void SettingsSetsAndSavesVolume()
    {
        var lines = Run("Settings\nvolumeController 0\nvolumeController 0.5");
        Assert.Equal(new[] { "Settings | music 1 | slider 1 | ", "Settings | music 0 | slider 1 | 0", "Settings | music 0.5 | slider 1 | 50" }, lines[1..]);
        // The first run printed four lines; the second adds its startup MainMenu at index 4 and
        // Settings at 5, where the slider now starts at the saved 0.5.
        Assert.Equal("Settings | music 0.5 | slider 0.5 | ", Run("Settings")[5]);
    }

    [Fact]
    public void OneMusicLivesThroughScenesAndStartsAtSavedVolume()
    {
        Run("Settings\nvolumeController 0.3\nback");
        Assert.Same(AudioManager.instance.gameObject, GameObject.scene.Single(g => g.name == "Music"));
        AudioManager.instance = null;
        GameObject.scene.Clear();
        Assert.Equal("MainMenu | music 0.3", Run("").Last());
    }

    [Fact]
    public void BackgroundScrollsAndSpaceFlapsTheBirdUpToTheTop()
    {
        Run("StartGame\n29");
        var background = Find("Background").transform;
        // Thirty frames (the StartGame frame plus 29) at speed 2 and 1/60 s each come to exactly
        // −1.
        Assert.Equal(-1, background.position.x, 0.01);
        background.position = new Vector3(-55.4f, 0, 0);
        var bird = Find("Bird").GetComponent<Rigidbody2D>();
        Host.Command("space");
        Assert.Equal(0, background.position.x);
        Assert.True(bird.velocity.y > 5);
        while (Time.timeScale > 0) Host.Command("space");
        Assert.Contains("upperBound", output.ToString());
        Assert.Contains("| 0 | Game over: too high |", Host.Command("space"));
        Assert.True(bird.velocity.y < 6);
    }

    [Fact]
    public void PipesComeAndGapsScoreUntilACrashStopsTimeAndKeepsTheBest()
    {
        Run("StartGame");
        for (int i = 0; i < 300; i++)  // flaps when the bird is below the gap ahead
        {
            // When no pipe lies ahead, the gap height defaults to 0.
            var gap = GameObject.scene.Where(g => g.name == "pipe(Clone)" && g.transform.position.x > -1).Select(g => g.transform.position.y);
            Host.Command(Find("Bird").transform.position.y < gap.FirstOrDefault() - 1 ? "space" : "1");
        }
        var pipes = GameObject.scene.Where(g => g.name == "pipe(Clone)").Select(g => g.transform).ToList();
        Assert.Equal(-5, pipes[0].position.x, 0.01);
        Assert.All(pipes, p => Assert.InRange(p.position.y, -4, 4));
        pipes[0].position = new Vector3(-29.95f, 0, 0);
        Assert.Contains("| 1 | Bird", Host.Command("1"));
        Assert.Contains("pipe murdered", output.ToString());
        Assert.Equal(2, GameObject.scene.Count(g => g.name == "pipe(Clone)"));
        var line = Host.Command("200");
        Assert.Contains("Game over |", line);
        Assert.NotEqual(0, PlayerPrefs.GetInt("score"));
        // With time stopped, 60 more frames leave the printed state unchanged.
        Assert.Equal(line, Host.Command("60"));
        Assert.StartsWith("FlarpyDick | music 1 | 0 | Bird", Host.Command("restart"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AfterARoundTheMenusWorkAndALowerScoreKeepsTheBest()
    {
        PlayerPrefs.SetInt("score", 5);
        var lines = Run("StartGame\n100\nMainmenu\nLeaderBoard\nback\nStartGame\nendGame\nStartGame");
        // Index 0 is startup, 1 is StartGame and 2 is the 100-frame round, so 3 and 4 show the
        // menu and the still-saved best score of 5.
        Assert.Equal(new[] { "MainMenu | music 1", "LeaderBoard | music 1 | 5" }, lines[3..5]);
        Assert.Equal(8, lines.Length);
        Assert.Equal(1, Time.timeScale);
    }
}
