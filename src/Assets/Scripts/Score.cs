/*
 * Adds the level to the score on a repeating timer in the Game scene and sends each new total to
 * GameSession.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Score : MonoBehaviour
{
    private int score=0;
    private int level = 1;
    private float tekrarSuresi = 0.2f;
    private float tekrarYapmaSuresi = 1.5f;
    // Start is called before the first frame update
    void Start()
    {
        level = FindObjectOfType<GameSession>().GetLevel();
        score = FindObjectOfType<GameSession>().GetScore();

        // The interval shrinks with level: 1.5 s at level 1 and 0.5 s at level 3, with the first
        // tick after 0.2 s.
        tekrarYapmaSuresi /= level;
        if(SceneManager.GetActiveScene().name == "Game")
        { 
            InvokeRepeating("ScoreAyarla", tekrarSuresi, tekrarYapmaSuresi);
        }
        

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ScoreAyarla()
    {
        // Each tick is worth level points, starting from the score GameSession held at Start.
        score += level;
        FindObjectOfType<GameSession>().SetScore(score);
    }
}
