/*
 * Builds a playable scene in code and runs it from the console. The constructor creates every
 * object the scripts need and fills their fields, and only then sends Start to each. Command maps
 * a typed word to a menu call, a frame of input or a trigger contact. Input is set in the static
 * Input class before Frame sends Update, and it is cleared afterwards. Main prints State after
 * each line until input ends or Application.quitting fires.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: builds the scene as the editor would wire it and turns typed commands
/// into the input, contacts and button clicks that Unity would deliver.
/// </summary>
public class Scene
{
    public readonly Player player;
    public readonly LineCreator lineCreator;
    public readonly MenuSlider menu;
    public readonly GameObject limit;

    public Scene()
    {
        // Emptying the shared list first drops objects left from an earlier Scene, so each
        // instance starts from only what this constructor creates.
        GameObject.scene.Clear();
        // The camera stays at the origin, so ScreenToWorldPoint returns a click's screen position
        // unchanged as world x and y.
        Camera.main = new GameObject("Main Camera").AddComponent<Camera>();

        GameObject ball = new GameObject("Player");
        ball.transform.position = new Vector3(0f, 12f, -9.67f);
        player = ball.AddComponent<Player>();
        player.rb = ball.AddComponent<Rigidbody2D>();
        player.rb.bodyType = RigidbodyType2D.Kinematic;
        ball.AddComponent<Collider2D>();
        player.scoretext = Label("Score", "0");
        player.scoretextOngameOver = Label("GameOverScore", "");
        player.HightScoreText = Label("HighScore", "");
        player.gameoverpnl = new GameObject("GameOverPanel");
        player.gameoverpnl.SetActive(false);
        player.Whistle = new AudioClip { name = "Whistle" };
        player.goatsound = new AudioClip[6];
        for (int i = 0; i < player.goatsound.Length; i++)
        {
            player.goatsound[i] = new AudioClip { name = "goat" + i };
        }

        // This object is a template: LineCreator gets it as goatimage, and Figure looks for copies
        // named after it with "(Clone)" appended.
        GameObject goat = new GameObject("goat");
        goat.AddComponent<SpriteRenderer>();
        goat.AddComponent<Collider2D>();
        goat.AddComponent<Line>();

        lineCreator = new GameObject("LineCreator").AddComponent<LineCreator>();
        lineCreator.plyr = player;
        lineCreator.goatimage = goat;
        lineCreator.goatposition = new GameObject("GoatPosition");
        lineCreator.goatposition.transform.position = new Vector3(0f, 0f, -9.67f);
        lineCreator.instantPOS = new GameObject("InstantPos");
        lineCreator.tmclr = new GameObject("TeamColor").AddComponent<teamColor>();
        lineCreator.tmclr.licrtr = lineCreator;
        lineCreator.tmclr.TeamColor = new Sprite[12];
        for (int i = 0; i < lineCreator.tmclr.TeamColor.Length; i++)
        {
            lineCreator.tmclr.TeamColor[i] = new Sprite { name = "team" + i };
        }

        GameObject intro = new GameObject("IntroCanvas");
        menu = intro.AddComponent<MenuSlider>();
        menu.INtroanim = intro.AddComponent<Animator>();
        menu.Plyr = player;

        // The "limit" command touches this object to end the round.
        limit = new GameObject("Limit") { tag = "Limit" };
        limit.AddComponent<Collider2D>();

        // Start goes out only after every field above is set. It loops over a copy of the list
        // because a Start that creates a GameObject adds it to GameObject.scene, and changing a
        // List during foreach throws.
        foreach (GameObject go in GameObject.scene.ToArray())
        {
            go.SendMessage("Start");
        }
    }

    static Text Label(string name, string text)
    {
        Text label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Null when no copy of the goat template is in the scene; Find returns the first match.
    /// </summary>
    public GameObject Figure => GameObject.Find(lineCreator.goatimage.name + "(Clone)");

    // Carries out one command; returns why it was refused, or null.
    public string Command(string line)
    {
        // Repeated spaces are dropped, so "click  3   4" parses like "click 3 4"; a blank line
        // falls to the default case and is refused.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length > 0 ? words[0] : "")
        {
            case "start": menu.introSlideOut(); break;
            case "intro": menu.introSlideIn(); break;
            case "exit": menu.ExitFromGame(); break;
            case "quit": menu.quit(); break;
            case "replay": lineCreator.replay(); break;
            case "play":
                Input.buttonDown = "Play";
                Frame();
                break;
            case "click":
                // Exactly two numbers must follow the word, so "click 3" or "click a 4" is refused
                // before any input is set. float.TryParse follows the current culture's decimal
                // separator.
                if (words.Length != 3 || !float.TryParse(words[1], out float x) || !float.TryParse(words[2], out float y))
                {
                    return "click needs two numbers: click X Y";
                }
                // "click 3 4" becomes one frame at (3, 4) in which GetMouseButtonDown(0) is true.
                Input.mousePosition = new Vector3(x, y, 0f);
                Input.mouseButtonDown = true;
                Frame();
                break;
            case "hit":
                GameObject figure = Figure;
                if (figure == null)
                {
                    return "no figure to hit";
                }
                Touch(figure);
                break;
            case "limit": Touch(limit); break;
            // The reason quotes the whole line, not just the first word.
            default: return "unknown command: " + line;
        }
        return null;
    }

    // One frame with the input the host set, which is then released.
    void Frame()
    {
        // This is a snapshot again, as Update may add objects or remove them through Destroy.
        foreach (GameObject go in GameObject.scene.ToArray())
        {
            go.SendMessage("Update");
        }
        // Releasing after the frame keeps a click or button press from being seen again by a later
        // frame.
        Input.mouseButtonDown = false;
        Input.buttonDown = null;
    }

    // The ball enters other's trigger; both sides are told, as the physics engine does.
    void Touch(GameObject other)
    {
        // The ball is told first, with the other object's collider, and then the other object is
        // told with the ball's collider, so both scripts react to one contact.
        player.gameObject.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
        other.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
    }

    public string State()
    {
        GameObject figure = Figure;
        // Vector3 prints with two decimals in invariant culture, so this line reads the same under
        // any culture.
        return "score " + player.scoretext.text
            + " | game over " + (player.gameoverpnl.activeSelf ? "shown" : "hidden")
            + " | best " + player.HightScoreText.text
            + " | ball " + player.transform.position + " " + player.rb.bodyType + (player.rb.IsSleeping() ? " asleep" : " awake")
            + " | figure " + (figure == null ? "none" : figure.transform.position + " " + figure.GetComponent<SpriteRenderer>().sprite.name);
    }

    static void Main()
    {
        bool quit = false;
        // Quitting through the menu raises this event, which ends the loop after the current
        // command.
        Application.quitting += () => quit = true;
        Scene scene = new Scene();
        Console.WriteLine(scene.State());
        string line;
        // The loop also ends when standard input closes and ReadLine returns null.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            string refused = scene.Command(line);
            if (refused != null)
            {
                Console.WriteLine(refused);
            }
            // State is printed after every line, whether it was refused or not.
            Console.WriteLine(scene.State());
        }
    }
}
