/*
 * Keeps the level and score across scene loads. On Awake, a second copy destroys itself and the
 * first is kept. The level resumes from the saved lastLevel, or 1 if nothing is saved. SetScore
 * updates the saved highScore only when it is beaten. LevelArttir saves the next level and asks
 * the scene's LevelManager to move on.
 */
using UnityEngine;

public class GameSession : MonoBehaviour
{
    private int level;
    private int score;

    private void Awake()
    {
        SetUpSingleton();
        level = PlayerPrefs.GetInt("lastLevel", 1);
    }

    private void SetUpSingleton()
    {
        if (FindObjectsOfType<GameSession>().Length > 1)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }
    }

    public int GetLevel()
    {
        return level;
    }

    public int GetScore()
    {
        return score;
    }

    public void SetScore(int yeniScore)
    {
        score = yeniScore;
        if (score > PlayerPrefs.GetInt("highScore", 0))
        {
            PlayerPrefs.SetInt("highScore", score);
        }
    }

    public void LevelArttir()
    {
        level++;
        PlayerPrefs.SetInt("lastLevel", level);
        FindObjectOfType<LevelManager>().LevelArttirDelay();
    }

    public void LoadGO()
    {
        FindObjectOfType<LevelManager>().GameOverFromGameDelay();
    }

    public void DestroyGS()
    {
        Destroy(gameObject);
    }
}
