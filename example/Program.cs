// Does the host's part for the Unity engine: lays out the scenes, plays the frames, turns typed commands into input, prints the screen.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        LayOutScenes();
        SceneManager.LoadScene("Start");
        // Runs two frames of 0.02 s. The first ends by building Start, and the second sends its
        // components Start and Update, so the first printed screen shows the scene in place.
        Console.WriteLine(Command("wait 0.04"));
        string line;
        // Stops once Application.Quit has set the quitting flag, which is checked before each
        // read, or when input ends and ReadLine gives null.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line));
        }
    }

    // Lays out each scene as its scene file would, filling the [SerializeField]s as Unity's loader does.
    public static void LayOutScenes()
    {
        SceneManager.scenes["GameOver"] = () =>
        {
            Add<LevelManager>();
            Set(Add<StartGameSession>(), "scoreText", Add<Text>("HighScore"));
        };
        // Start holds what GameOver does, and more.
        SceneManager.scenes["Start"] = () =>
        {
            Add<DBController>();
            SceneManager.scenes["GameOver"]();
            var session = Add<PSGameSession>();
            Set(session, "scoreText", Add<Text>("PSHighScore"));
            Set(session, "lastLevelText", Add<Text>("LastLevel"));
        };
        SceneManager.scenes["GameFromStart"] = () =>
        {
            Add<LevelManager>();
            Add<GameFromStart>();
        };
        SceneManager.scenes["Game"] = () =>
        {
            Add<GameSession>();
            Add<LevelManager>();
            var ball = Add<Ball>().gameObject;
            ball.AddComponent<Rigidbody>();
            ball.AddComponent<Collider>();
            // A prefab stays out of the scene list, so it is neither found nor updated; it is
            // reached only through the engelObj field set below.
            var engel = new GameObject("Engel", true);
            engel.AddComponent<EngelObject>();
            engel.AddComponent<Dondurme>();
            engel.AddComponent<Collider>();
            var platform = new GameObject("Platform", true);
            Set(platform.AddComponent<Platform>(), "engelObj", engel);
            platform.AddComponent<Collider>();
            var spawner = Add<PlatformSpawner>();
            Set(spawner, "platformObj", platform);
            Set(spawner, "ballObj", ball);
            // This is the tunnel; Screen picks it out from the other Dondurme components by the
            // name Platform.
            Add<Dondurme>("Platform");
            Add<Score>();
            Set(Add<LevelBar>(), "levelBar", Add<Image>());
        };
        SceneManager.scenes["LevelGecis"] = () => Add<LevelManager>();
    }

    /// <summary>
    /// Makes a new scene object named after the type unless a name is given; its component gets
    /// Awake at once.
    /// </summary>
    static T Add<T>(string name = null) where T : Component, new() => new GameObject(name ?? typeof(T).Name).AddComponent<T>();

    /// <summary>
    /// Fills a private instance field by name; a name that matches no such field makes GetField
    /// return null and the call throw.
    /// </summary>
    static void Set(object component, string field, object value) => component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);

    // Plays one typed command and gives back the screen.
    public static string Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float value = 0;
        // True only for exactly two words whose second parses as a number; otherwise wait and
        // swipe fall through to the help text.
        var one = words.Length == 2 && float.TryParse(words[1], out value);
        switch (words.FirstOrDefault())
        {
            case "wait" when one:
                // Seconds are rounded to whole 0.02 s frames: wait 0.46 gives 23 frames, and zero
                // or a negative time gives none.
                for (int i = (int)Math.Round(value / 0.02f); i > 0; i--)
                {
                    Engine.Frame(0.02f);
                }
                break;
            case "swipe" when one:
                // The touch exists for one frame only, so only that frame's Updates see the drag
                // of DX.
                Input.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2 { x = value } });
                Engine.Frame(0.02f);
                Input.touches.Clear();
                break;
            case "pass":
                Contact("OnTriggerExit", FindObjectOfType<Platform>());
                break;
            case "hit":
                Contact("OnTriggerEnter", FindObjectOfType<EngelObject>());
                break;
            case "tap" when words.Length == 2:
                // Every component on the LevelManager's object that has a method of that name gets
                // the call. No frame runs here, so anything it schedules waits for a later wait.
                FindObjectOfType<LevelManager>().gameObject.SendMessage(words[1], null);
                break;
            default:
                // An empty line, an unknown word or a bad argument runs no frame and returns this
                // help instead of the screen.
                return "commands: wait S, swipe DX, pass, hit, tap NAME";
        }
        return Screen();
    }

    // The ball's trigger contact with a platform or an obstacle, when one is out.
    static void Contact(string message, Component other)
    {
        if (other != null)
        {
            FindObjectOfType<Ball>().gameObject.SendMessage(message, other.GetComponent<Collider>());
        }
    }

    /// <summary>
    /// Builds one line from what is in the scene: the scene name, each Text's name and value, the
    /// bar, level and score, the counts, the obstacle and tunnel angles, and whether the ball
    /// falls. Optional parts are left out when their object is missing.
    /// </summary>
    static string Screen()
    {
        var session = FindObjectOfType<GameSession>();
        var bar = FindObjectOfType<Image>();
        var tunnel = FindObjectsOfType<Dondurme>().FirstOrDefault(d => d.name == "Platform");
        var ball = FindObjectOfType<Ball>();
        var engels = FindObjectsOfType<EngelObject>();
        return SceneManager.GetActiveScene().name
            + string.Concat(FindObjectsOfType<Text>().Select(t => $" | {t.name} {t.text}"))
            + (bar != null ? $" | bar {bar.fillAmount:0.00}" : "")
            + (session != null ? $" | level {session.GetLevel()} score {session.GetScore()}" : "")
            + $" | platforms {FindObjectsOfType<Platform>().Length} engel {engels.Length}"
            + (engels.Length > 0 ? $" at {engels[0].transform.eulerAngles.z:0.0}" : "")
            + (tunnel != null ? $" | tunnel {tunnel.transform.eulerAngles.x:0.0}" : "")
            + (ball != null ? $" | ball falls {ball.GetComponent<Rigidbody>().useGravity}" : "");
    }
}
