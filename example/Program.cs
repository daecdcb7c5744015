// An example host in Unity's place: it builds the scene, runs frames and passes on commands.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the game from text: Start builds a fresh scene, each Command applies one action and
/// advances time, and Screen reports the result as one line.
/// </summary>
public static class Program
{
    /// <summary>
    /// These are kept from BuildScene so that Command and Screen can reach the player, the panels
    /// and the manager after each load.
    /// </summary>
    private static GameObject ground, player;
    private static GameObject[] panels;
    private static GameManager manager;

    public static void Main()
    {
        Console.WriteLine(Start());
        // Each input line prints one screen line, and the loop stops when input runs out.
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Command(line));
    }

    public static string Start()
    {
        // LoadScene looks up the builder by name, so it must be registered before the load.
        SceneManager.builders["Game"] = BuildScene;
        SceneManager.LoadScene("Game");
        // One frame lets every component run Start before the first screen is read.
        GameObject.RunFrame(0.02f);
        return Screen();
    }

    private static void BuildScene()
    {
        ground = new GameObject("Ground") { tag = Variables.TAG_GROUND };
        player = new GameObject("Player") { tag = Variables.TAG_PLAYER };
        player.AddComponent(new Rigidbody2D());
        player.AddComponent(new PlayerController());
        var prefab = new GameObject("Falling") { tag = Variables.TAG_COLLECTIBLE };
        // The template stays inactive, so frames skip it and Falling never lists it.
        prefab.SetActive(false);
        prefab.AddComponent(new Collider2D());
        prefab.AddComponent(new FallingObject());
        new GameObject("Spawner").AddComponent(new Spawner { prefabToSpawn = prefab });
        panels = new[] { "Menu", "Game", "Game over" }.Select(name => new GameObject(name)).ToArray();
        // The score text is added to the game panel before the lives text, so it comes first in
        // the screen line.
        manager = new GameObject("Game manager").AddComponent(new GameManager
        {
            menuPanel = panels[0], gamePanel = panels[1], gameOverPanel = panels[2],
            scoreText = panels[1].AddComponent(new TextMeshProUGUI()),
            livesText = panels[1].AddComponent(new TextMeshProUGUI()),
            finalScoreText = panels[2].AddComponent(new TextMeshProUGUI())
        });
    }

    public static string Command(string line)
    {
        // A command is either a keyword or an axis value followed by a duration in seconds, such
        // as "-0.5 1.1".
        string[] words = line.Split(' ');
        // Only the first active collectible is caught or missed by one command.
        GameObject falling = Falling().FirstOrDefault();
        float seconds = 0.02f;
        switch (words[0])
        {
            case "start": manager.StartGame(); break;
            case "restart": manager.RestartGame(); break;
            // A catch reaches the player as a trigger carrying the falling object's collider, and
            // a miss reaches the falling object as a collision with the ground; with nothing
            // falling, either one only advances a frame.
            case "catch": if (falling) player.SendMessage("OnTriggerEnter2D", falling.GetComponent<Collider2D>()); break;
            case "miss": if (falling) falling.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = ground }); break;
            default:
                Input.axes["Horizontal"] = float.Parse(words[0]);
                seconds = float.Parse(words[1]);
                break;
        }
        // Time moves in 0.02-second frames: "-0.5 1.1" holds the axis at -0.5 for Round(1.1 /
        // 0.02) = 55 frames, and a keyword gets one frame.
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++) GameObject.RunFrame(0.02f);
        // Input is held only for its own seconds.
        Input.axes["Horizontal"] = 0;
        return Screen();
    }

    public static GameObject[] Falling() => GameObject.scene.Where(g => g.activeSelf && g.CompareTag(Variables.TAG_COLLECTIBLE)).ToArray();

    /// <summary>
    /// The line lists the active panel names with their texts, then the player's horizontal
    /// velocity, then the x of each falling object to one decimal, such as "Menu | speed 0 |
    /// falling at x".
    /// </summary>
    public static string Screen() =>
        string.Join(" ", panels.Where(p => p.activeSelf).Select(p => p.name + string.Concat(p.components.OfType<TextMeshProUGUI>().Select(t => " " + t.text))))
        + " | speed " + player.GetComponent<Rigidbody2D>().linearVelocity.x
        + " | falling at x" + string.Concat(Falling().Select(f => " " + f.position.x.ToString("0.0")));
}
