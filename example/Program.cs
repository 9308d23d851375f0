/*
 * Runs the game headless: Start registers two scene builders, loads the menu and runs one frame,
 * then Play applies each argument as a command, advances the engine by 1/60-second frames and
 * returns a text summary of the scene. The builders only create objects and set fields, and
 * behaviour comes from the attached scripts during Engine.Frame. All state is static and shared
 * with the engine, so Start must run before Play.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Host.Start();
foreach (var word in args)
{
    System.Console.WriteLine(Host.Play(word));
}

public static class Host
{
    public static void Start()
    {
        SceneManager.scenes["Menu"] = Menu;
        SceneManager.scenes["GameScene"] = GameScene;
        SceneManager.LoadScene("Menu");
        Engine.Frame(1f / 60);
    }

    static void Menu()
    {
        var button = new GameObject();
        button.AddComponent<RectTransform>();
        button.AddComponent<Image>();
        button.AddComponent<GlowEffect>();
        button.AddComponent<StartGame>();
    }

    static void GameScene()
    {
        var logic = new GameObject { tag = "Logic" }.AddComponent<LogicScript>();
        logic.scoreText = new GameObject().AddComponent<Text>();
        logic.scoreText.text = "0";
        logic.gameOverScreen = new GameObject();
        logic.gameOverScreen.SetActive(false);

        var bird = new GameObject { tag = "GameController" };
        var controller = bird.AddComponent<Controller>();
        controller.rigidbody2D = bird.AddComponent<Rigidbody2D>();
        controller.jumpStrength = 10;
        bird.AddComponent<BoxCollider2D>().size = new Vector2(1, 1);

        var spawner = new GameObject().AddComponent<CoralSpawnScript>();
        spawner.transform.position = new Vector3(30, 0, 0);
        spawner.heightOffset = 10;
        // Once it is out of GameObject.scene, Live skips the template, so it never updates or
        // collides; only the copies Instantiate makes from it do.
        spawner.coral = new GameObject();
        GameObject.scene.Remove(spawner.coral); // a prefab is an asset, not part of the scene
        spawner.coral.AddComponent<CoralController>();
        spawner.coral.AddComponent<TriggerScript>();
        // A trigger 8 tall spans -4 to 4, and solid boxes 30 tall centred at 19 and -19 reach from
        // 4 to 34 away, so the trigger fills the gap between them.
        foreach (var y in new[] { 0, 19, -19 })
        {
            var box = spawner.coral.AddComponent<BoxCollider2D>();
            box.offset = new Vector2(0, y);
            box.size = new Vector2(0.5f, y == 0 ? 8 : 30);
            box.isTrigger = y == 0;
        }
    }

    /// <summary>
    /// A word is a command with an optional :count of frames (default 1), as in space:10; commands
    /// that match no case, such as wait, only advance frames.
    /// </summary>
    public static string Play(string word)
    {
        var parts = word.Split(':');
        var button = GameObject.FindObjectOfType<GlowEffect>();
        switch (parts[0])
        {
            case "enter": button.OnPointerEnter(null); break;
            case "exit": button.OnPointerExit(null); break;
            case "click": button.GetComponent<StartGame>().switchScene(); break;
            case "restart": GameObject.FindObjectOfType<LogicScript>().restart(); break;
            case "space": Input.held.Add(KeyCode.Space); break;
        }
        for (var i = parts.Length > 1 ? int.Parse(parts[1]) : 1; i > 0; i--)
        {
            Engine.Frame(1f / 60);
        }
        // Clearing here keeps a key held for exactly the frames of its own word.
        Input.held.Clear();

        if (SceneManager.GetActiveScene().name == "Menu")
        {
            return $"Menu: button scale {button.transform.localScale.x}, colour {button.GetComponent<Image>().color}";
        }
        var logic = GameObject.FindObjectOfType<LogicScript>();
        var bird = GameObject.FindGameObjectWithTag("GameController");
        var corals = GameObject.scene.Where(o => o.GetComponent<CoralController>() != null)
            .Select(o => $"({o.transform.position.x:0.0}, {o.transform.position.y:0.0})").DefaultIfEmpty("none");
        return $"GameScene: score {logic.scoreText.text}, bird {(bird == null ? "gone" : $"y {bird.transform.position.y:0.0}")}, "
            + $"corals {string.Join(" ", corals)}, game over {(logic.gameOverScreen.activeSelf ? "shown" : "hidden")}";
    }
}
