// The example host: it does the engine's part for src/. It sets each scene up in code, runs frames
// and takes the player's commands from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static readonly string[] scenes = { "MainMenu", "LeaderBoard", "Settings", "Credit", "FlarpyDick" };  // by build index
    static readonly HashSet<Component> started = new();
    static string scene;

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        SceneManager.LoadSceneAsync(0);
        Console.WriteLine(Command("1"));
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line));
        }
    }

    // A number runs that many frames, "space" holds Space down for a frame, and any other word
    // clicks that button, with the number after it as its argument; then it tells what is shown.
    public static string Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length > 0 && int.TryParse(words[0], out int frames))
        {
            for (int i = 0; i < frames; i++) Frame();
        }
        else if (words.Length > 0)
        {
            Input.down = words[0] == "space" ? KeyCode.Space : KeyCode.None;
            var button = Scripts().FirstOrDefault(s => s.GetType().GetMethod(words[0]) != null);
            button?.GetType().GetMethod(words[0]).Invoke(button, words.Skip(1).Select(w => (object)float.Parse(w)).ToArray());
            Frame();
            Input.down = KeyCode.None;
        }
        var shown = GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).Select(Show);
        return string.Join(" | ", shown.Where(s => s != null).Prepend(scene));
    }

    static string Show(Component c) => c switch
    {
        Text t => t.text,
        Slider s => "slider " + s.value,
        AudioSource a => "music " + a.volume,
        _ => null
    };

    static List<MonoBehaviour> Scripts() =>
        GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

    static void Call(object script, string method, params object[] args) =>
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);

    static void Frame()
    {
        if (SceneManager.requested != null) Load();
        var scripts = Scripts();
        foreach (var s in scripts.Where(started.Add)) Call(s, "Start");
        foreach (var s in scripts.Where(s => GameObject.scene.Contains(s.gameObject))) Call(s, "Update");
    }

    static void Load()
    {
        scene = SceneManager.requested as string ?? scenes[(int)SceneManager.requested];
        SceneManager.requested = null;
        GameObject.scene.RemoveAll(g => !g.kept);
        if (scene == "MainMenu")
        {
            var music = new GameObject("Music") { tag = "BGmusic" };
            music.AddComponent<AudioManager>().bgmusic = music.AddComponent<AudioSource>();
            new GameObject("Menu").AddComponent<MainMenuBehavior>();
        }
        if (scene == "LeaderBoard") new GameObject("LeaderBoard").AddComponent<LeaderBoardBehavior>().scoreText = Label("");
        if (scene == "Settings")
        {
            var settings = new GameObject("Settings").AddComponent<SettingsController>();
            settings.slide = new GameObject("Slider").AddComponent<Slider>();
            settings.vol = Label("");
        }
        if (scene == "Credit") new GameObject("Credit").AddComponent<CreditLogic>();
    }

    static Text Label(string text)
    {
        var label = new GameObject(text).AddComponent<Text>();
        label.text = text;
        return label;
    }
}
