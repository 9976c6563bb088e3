// The engine's part: builds each scene, runs frames, passes on input and contacts.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host
{
    public static void Main()
    {
        // Built before any scene is loaded, so the barrel and its Gap child stay out of
        // GameObject.live and serve only as the template the spawner receives through its barrel
        // field.
        var barrel = new GameObject("Barrel") { tag = "Barrel" };
        barrel.AddComponent<BarrelMover>();
        new GameObject("Gap", barrel) { tag = "ScoreCollider" }.AddComponent<Collider2D>();
        SceneManager.scenes = new()
        {
            ["Main"] = () => new GameObject("ScenesManager").AddComponent<ScenesManager>(),
            ["Starting_Screen"] = () => new GameObject("StartButton").AddComponent<StartButton>(),
            ["Death_Scene"] = () => new GameObject("RestartButton").AddComponent<RestartButton>(),
            ["In_Game"] = () =>
            {
                new GameObject("Ground") { tag = "Terrain" };
                var spawner = new GameObject("BarrelClones").AddComponent<BarrelSpawner>();
                // Set runs after AddComponent has already called Awake, so a script that read
                // these fields in Awake would still find them unset.
                Set(spawner, "maxTime", 2f);
                Set(spawner, "barrel", barrel);
                var bird = new GameObject("Bird");
                bird.AddComponent<Rigidbody2D>();
                Set(bird.AddComponent<Fly>(), "gameObj", bird);
                Set(bird.AddComponent<Score>(), "scoreText", new GameObject("ScoreText").AddComponent<Text>());
            }
        };
        SceneManager.LoadSceneAsync("Main", LoadSceneMode.Additive);
        Status();
        // Reads one command a line until input ends, printing the status once before the loop and
        // again after every line, whatever the command.
        for (string line; (line = Console.ReadLine()) != null; Status())
        {
            var word = line.Split(' ');
            var arg = word.ElementAtOrDefault(1);
            // The mouse flag holds only for the frame a tap runs; every other line clears it.
            Input.mouse = word[0] == "tap";
            if (word[0] == "click" && GameObject.Find(arg) is { } button) Engine.Send(button, "OpenScene");
            // Picks the first live object with the tag whose collider is enabled or absent (null
            // != false is true), so Ground, which has no collider, counts for hit Terrain.
            if (word[0] == "hit" && GameObject.Find("Bird") is { } bird
                && GameObject.live.FirstOrDefault(o => o.tag == arg && o.GetComponent<Collider2D>()?.enabled != false) is { } touched)
                Engine.Send(bird, "OnCollisionEnter2D", new Collision2D { gameObject = touched });
            // Tap, click and hit each run one frame after their action; anything else, even wait
            // without a number or a blank line, only prints the help.
            if (word[0] is "tap" or "click" or "hit") Engine.Frame();
            else if (word[0] == "wait" && int.TryParse(arg, out var frames))
                while (frames-- > 0) Engine.Frame();
            else Console.WriteLine("Commands: tap, wait N, click NAME, hit TAG");
        }
    }

    // As a scene file sets [SerializeField] fields.
    static void Set(object script, string field, object value) => script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);

    /// <summary>
    /// Prints loaded scenes, the bird's body type and vertical speed, each live barrel's x to two
    /// places, and the score text; a missing bird or text leaves its field blank.
    /// </summary>
    static void Status()
    {
        var rb = GameObject.Find("Bird")?.GetComponent<Rigidbody2D>();
        var barrels = GameObject.live.Where(o => o.tag == "Barrel").Select(o => o.transform.position.x.ToString("0.00"));
        Console.WriteLine($"{string.Join(", ", SceneManager.loaded)} | bird {rb?.bodyType} {rb?.velocity.y} | barrels at {string.Join(", ", barrels)} | {GameObject.Find("ScoreText")?.GetComponent<Text>().text}");
    }
}
