/*
 * Plays the game through the host's typed commands and checks the screen lines they return. The
 * constructor gives every test a fresh temporary prefs file, an emptied engine and the scene
 * layouts. Go loads a scene and runs two frames, and Do plays commands and keeps the last screen.
 * AtLevel saves a level and restarts straight into Game.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static UnityEngine.Object;

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every one.
    /// </summary>
    public GameTests()
    {
        // GetTempFileName creates an empty file, which PlayerPrefs reads as holding no keys.
        PlayerPrefs.path = Path.GetTempFileName();
        Engine.Reset();
        Program.LayOutScenes();
    }

    static string Go(string scene)
    {
        SceneManager.LoadScene(scene);
        return Program.Command("wait 0.04");
    }

    static string Do(params string[] commands) => commands.Select(Program.Command).ToArray().Last();

    /// <summary>
    /// The level is saved first so the new GameSession's Awake reads it. Reset drops the session
    /// kept from earlier scenes, so a fresh one is made.
    /// </summary>
    static void AtLevel(int level)
    {
        PlayerPrefs.SetInt("lastLevel", level);
        Engine.Reset();
        Go("Game");
    }

    static T[] Out<T>() => FindObjectsOfType<T>();

    [Fact]
    public void FirstLaunchSetsPrefsLaterLaunchShowsThem()
    {
        Go("Start");
        Assert.Equal("ilkAyarlama=1 highScore=0 lastLevel=1", string.Join(" ", File.ReadAllLines(PlayerPrefs.path)));
        PlayerPrefs.SetInt("highScore", 42);
        AtLevel(3);
        // Texts print in creation order, so HighScore from the GameOver layout comes before the
        // two Start texts.
        Assert.StartsWith("Start | HighScore 42 | PSHighScore 42 | LastLevel 3 |", Go("Start"));
    }

    [Fact]
    public void SecondSessionDestroysItself()
    {
        Go("Start");
        var ps = Out<PSGameSession>();
        Go("Game");
        var session = Out<GameSession>();
        Go("Start");
        Assert.Equal(ps, Out<PSGameSession>());
        Go("Game");
        // Still the first instance, because the GameSession made on returning finds another one
        // and destroys itself in Awake.
        Assert.Equal(session, Out<GameSession>());
    }

    [Fact]
    public void PlayLoadsGameFromStartThenGame()
    {
        Go("Start");
        Assert.StartsWith("Start |", Do("tap GameFromStartDelay", "wait 0.46"));
        Assert.StartsWith("Game |", Do("wait 0.1"));
    }

    [Fact]
    public void SpawnerSendsPlatformsAtZ100()
    {
        Go("Game");
        Assert.Equal(100, Assert.Single(Out<Platform>()).transform.position.z);
        Assert.Contains("platforms 1 ", Do("wait 3.3"));
        Assert.Contains("platforms 2 ", Do("wait 0.06"));
        Assert.Contains("platforms 1 ", Do("wait 13.6"));
    }

    [Fact]
    public void PlatformsAndObstaclesMoveAndGo()
    {
        Go("Game");
        Do("wait 0.04");
        var platform = Out<Platform>()[0];
        var engels = Out<EngelObject>();
        Assert.Equal(3, engels.Length);
        Assert.True(engels.Select(e => e.transform.eulerAngles.z).Distinct().Count() > 1);
        Do("wait 4.86");
        Assert.Contains(platform, Out<Platform>());
        Do("wait 0.2");
        Assert.DoesNotContain(platform, Out<Platform>());
        Do("wait 1.8");
        Assert.Equal(engels, Out<EngelObject>().Intersect(engels));
        Do("wait 0.3");
        Assert.Empty(Out<EngelObject>().Intersect(engels));
    }

    [Fact]
    public void SwipeTurnsTunnelAndObstacles()
    {
        Go("Game");
        Do("wait 0.04");
        var angle = Out<EngelObject>()[0].transform.eulerAngles.z;
        Assert.Contains($"at {angle:0.0} | tunnel 0.0 ", Do("swipe 0"));
        // A swipe of 10 turns the tunnel and obstacles by -2.4 degrees; the two -10 swipes that
        // follow end at +2.4.
        Assert.Contains($"at {angle - 2.4:0.0} | tunnel -2.4 ", Do("swipe 10"));
        Assert.Contains($"at {angle + 2.4:0.0} | tunnel 2.4 ", Do("swipe -10", "swipe -10"));
    }

    [Fact]
    public void ObstacleEndsGameRestartIsFresh()
    {
        AtLevel(3);
        Do("wait 2");
        FindObjectOfType<Ball>().gameObject.SendMessage("OnTriggerEnter", Out<Platform>()[0].GetComponent<Collider>());
        Assert.StartsWith("Game |", Do("wait 0.2", "hit", "wait 0.04"));
        // The backreference \1 requires the HighScore text to show the same number as the session
        // score.
        Assert.Matches(@"^GameOver \| HighScore (\d+) \| level 3 score \1 ", Do("wait 0.1"));
        Assert.Contains("level 3 score 0 ", Do("tap GameFromGameOverDelay", "wait 0.6"));
    }

    [Fact]
    public void PassingEveryPlatformRaisesLevel()
    {
        Go("Game");
        Assert.Contains("level 1 score 0 |", Do("wait 0.1", "pass", "pass", "pass", "pass", "pass"));
        Assert.EndsWith("ball falls True", Do("pass"));
        Assert.Equal(2, PlayerPrefs.GetInt("lastLevel"));
        Assert.StartsWith("Game |", Do("wait 0.46"));
        // The scene change removes every object that is not kept, so only the session's numbers
        // remain, with no platforms or obstacles.
        Assert.Equal("LevelGecis | level 2 score 1 | platforms 0 engel 0", Do("wait 0.1"));
        Assert.Contains("level 2 score 3 ", Do("tap LoadGameScene", "wait 0.3"));
    }

    [Fact]
    public void ScoreGrowsByLevelAndBarFills()
    {
        AtLevel(3);
        // Go's 0.04 s plus 0.96 s make 50 frames, which at level 3 give a score of 6; 50 more
        // frames bring it to 12.
        Assert.Contains("level 3 score 6 ", Do("wait 0.96"));
        Assert.StartsWith("Game | bar 0.08 | level 3 score 12 ", Do("wait 1"));
    }

    [Fact]
    public void QuitGameQuits()
    {
        Go("Start");
        Do("tap QuitGame");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void PlatformAndObstacleCountsByLevel()
    {
        Assert.Equal(new[] { 5, 6, 7, 8 }, new[] { 4, 5, 10, 20 }.Select(level =>
        {
            AtLevel(level);
            var passes = 0;
            // Counts the passes that leave the ball not falling. The pass that starts the fall
            // ends the loop uncounted, and 20 is the cap.
            while (passes < 20 && Do("pass").EndsWith("False"))
            {
                passes++;
            }
            return passes;
        }));
        Assert.Equal(new[] { 3, 4, 5, 6, 7, 5 }, new[] { 9, 10, 20, 40, 80, 150 }.Select(level =>
        {
            AtLevel(level);
            // Counts the obstacles after one more frame of the freshly built Game scene.
            Do("wait 0.02");
            return Out<EngelObject>().Length;
        }));
    }
}
