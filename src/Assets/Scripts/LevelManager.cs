/*
 * Scene switching for menus and gameplay: each Delay method schedules a loader through Invoke
 * after 0.5 s, or 0.1 s for game over, and each loader calls SceneManager.LoadScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    public void LevelArttirDelay()
    {
        // Invoke looks the method up by this string, so renaming a loader means changing the
        // string too.
        Invoke("LevelArttir", 0.5f);
    }

    public void GameFromStartDelay()
    {
        Invoke("GameFromStart", 0.5f);
    }
    public void GameFromGameOverDelay()
    {
        Invoke("GameFromGameOver", 0.5f);
    }

    public void GameOverFromGameDelay()
    {
        Invoke("LoadGameOver", 0.1f);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void LevelArttir()
    {
        SceneManager.LoadScene("LevelGecis");
    }

    public void GameFromStart()
    {
        SceneManager.LoadScene("GameFromStart");
    }
    public void GameFromGameOver()
    {
        // A GameSession must exist in the scene here, or FindObjectOfType returns null and this
        // line throws.
        FindObjectOfType<GameSession>().DestroyGS();
        SceneManager.LoadScene("GameFromStart");
    }
    
    public void LoadGameOver()
    {
        SceneManager.LoadScene("GameOver");
    }

    public void LoadGameScene()
    {
        SceneManager.LoadScene("Game");
    }
}
