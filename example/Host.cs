// The example host: it does the engine's part for src/, with each scene set up in code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Scene names in build-index order: an int request is looked up here, so the index 0 that Main
    /// requests loads "MainMenu".
    /// </summary>
    static string[] scenes = { "MainMenu", "LeaderBoard", "Settings", "Credit", "FlarpyDick" };
    /// <summary>
    /// Components whose Start has already run; HashSet.Add returns true only the first time, so
    /// each component gets Start once.
    /// </summary>
    static HashSet<Component> started = new();
    /// <summary>
    /// Collider pairs that overlapped in the previous frame; enter messages go out only for pairs
    /// not in this set.
    /// </summary>
    static HashSet<(Collider2D, Collider2D)> contacts = new();
    /// <summary>
    /// Name of the loaded scene, which begins every printed line.
    /// </summary>
    static string scene;

    public static void Main()
    {
        // The request is served by the first Frame, so the first printed line already shows the
        // main menu.
        SceneManager.LoadSceneAsync(0);
        Console.WriteLine(Command("1"));
        string line;
        // Stops when a script calls Application.Quit or the input ends.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line));
        }
    }

    // A number runs frames, "space" holds Space for a frame, any other word clicks that button.
    public static string Command(string line)
    {
        // An empty line leaves no words; it becomes "0", runs no frame and just prints the current
        // state.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (int.TryParse(words.FirstOrDefault() ?? "0", out int frames))
        {
            for (int i = 0; i < frames; i++) Frame();
        }
        else
        {
            Input.down = words[0] == "space" ? KeyCode.Space : KeyCode.None;
            // Takes the first live script that has a public method with exactly this name; the
            // remaining words are passed as float arguments, so "volumeController 0.5" calls
            // volumeController(0.5f). If no script matches, only the frame runs.
            var button = Scripts().FirstOrDefault(s => s.GetType().GetMethod(words[0]) != null);
            button?.GetType().GetMethod(words[0]).Invoke(button, words.Skip(1).Select(w => (object)float.Parse(w)).ToArray());
            Frame();
            Input.down = KeyCode.None;
        }
        // Prints the scene, then one entry per active component that Show knows, in scene order,
        // for example "Settings | music 1 | slider 1 | ".
        return string.Join(" | ", Live().Select(Show).Where(s => s != null).Prepend(scene));
    }

    static string Show(Component c) => c switch
    {
        Text t => t.text,
        Slider s => "slider " + s.value,
        AudioSource a => "music " + a.volume,
        Rigidbody2D or pipeMover or BackgroundMover => $"{c.gameObject.name} {c.transform.position.x:0.##},{c.transform.position.y:0.##}",
        _ => null
    };

    /// <summary>
    /// Objects marked kept stay in the list across loads, so their components show in every scene.
    /// </summary>
    static List<Component> Live() => GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).ToList();
    static List<MonoBehaviour> Scripts() => Live().OfType<MonoBehaviour>().ToList();

    static void Call(object script, string method, params object[] args) =>
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);

    static void Frame()
    {
        // Loading first lets objects from the new scene get Start and Update in this same frame.
        if (SceneManager.requested != null) Load();
        var scripts = Scripts();
        foreach (var s in scripts.Where(started.Add)) Call(s, "Start");
        // The script list is fixed before Start runs, so a script whose object was destroyed
        // earlier in this frame is skipped.
        foreach (var s in scripts.Where(s => GameObject.scene.Contains(s.gameObject))) Call(s, "Update");
        Physics();
    }

    static void Physics()
    {
        var live = Live();
        foreach (var body in live.OfType<Rigidbody2D>())
        {
            // Velocity changes before position, so a flap's upward velocity moves the body in the
            // same frame; with timeScale 0, deltaTime is 0 and nothing moves.
            body.velocity.y -= 9.81f * Time.deltaTime;
            body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
        }
        var boxes = live.OfType<Collider2D>();
        // Pairs start only from colliders on bodies and skip boxes on the same object; a static
        // box never tests against another static box.
        var touching = boxes.Where(a => a.GetComponent<Rigidbody2D>() != null)
            .SelectMany(a => boxes.Where(b => b.gameObject != a.gameObject && Overlap(a, b)).Select(b => (a, b))).ToHashSet();
        foreach (var (a, b) in touching.Except(contacts))
        {
            Send(a, b);
            Send(b, a);
        }
        contacts = touching;
    }

    /// <summary>
    /// Axis-aligned boxes centered at position plus offset, with strict overlap. The bird (1x1 at
    /// y) meets upperBound (height 1 at 11) when |y − 11|·2 &lt; 2, that is, when y &gt; 10.
    /// </summary>
    static bool Overlap(Collider2D a, Collider2D b)
    {
        Vector3 p = a.transform.position, q = b.transform.position;
        return Math.Abs(p.x + a.offset.x - q.x - b.offset.x) * 2 < a.size.x + b.size.x
            && Math.Abs(p.y + a.offset.y - q.y - b.offset.y) * 2 < a.size.y + b.size.y;
    }

    static void Send(Collider2D self, Collider2D other)
    {
        bool trigger = self.isTrigger || other.isTrigger;
        // An earlier message in this pass may already have destroyed this object.
        if (!GameObject.scene.Contains(self.gameObject)) return;
        foreach (var s in self.gameObject.components.OfType<MonoBehaviour>())
        {
            // A trigger receives the other collider; a collision receives a Collision2D that
            // carries only the other object.
            Call(s, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? other : new Collision2D { gameObject = other.gameObject });
        }
    }

    static void Load()
    {
        scene = SceneManager.requested as string ?? scenes[(int)SceneManager.requested];
        SceneManager.requested = null;
        // Objects marked kept, such as music handed to DontDestroyOnLoad, survive the change.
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
        if (scene == "FlarpyDick")
        {
            var logic = new GameObject("Logic") { tag = "Logic" }.AddComponent<Logic>();
            logic.scoreText = Label("0");
            logic.GameOver = Label("Game over").gameObject;
            logic.alt_GameOver = Label("Game over: too high").gameObject;
            // Inactive objects are left out of Live, so the game-over labels neither print nor
            // update until activated.
            logic.GameOver.SetActive(false);
            logic.alt_GameOver.SetActive(false);
            var bird = Box(new GameObject("Bird"), 0, 1, 1).gameObject.AddComponent<BirdScript>();
            bird.flapflap = 6;
            bird.score = logic.scoreText;
            bird.myRigidBody = bird.gameObject.AddComponent<Rigidbody2D>();
            Box(new GameObject("upperBound"), 11, 100, 1);
            Box(new GameObject("lowerBound"), -11, 100, 1);
            var spawner = new GameObject("Spawner").AddComponent<pipeSpawner>();
            spawner.transform.position = new Vector3(20, 0, 0);
            spawner.pipe = new GameObject("pipe");
            GameObject.scene.Remove(spawner.pipe);  // a prefab: only its copies are in the scene
            spawner.pipe.AddComponent<pipeMover>().moveSpeed = 5;
            spawner.pipe.AddComponent<checkTrigger>();
            // The pipe halves reach from y 2 to 22 and from −22 to −2, which leaves the 4-high
            // trigger at 149 as the gap between them.
            Box(spawner.pipe, 12, 1, 20);
            Box(spawner.pipe, -12, 1, 20);
            Box(spawner.pipe, 0, 1, 4).isTrigger = true;
            new GameObject("Background").AddComponent<BackgroundMover>().moveSpeed = 2;
        }
    }

    static Text Label(string text)
    {
        var label = new GameObject("Label").AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Collider2D Box(GameObject g, float y, float width, float height)
    {
        var box = g.AddComponent<Collider2D>();
        box.offset = new Vector2(0, y);
        box.size = new Vector2(width, height);
        return box;
    }
}
