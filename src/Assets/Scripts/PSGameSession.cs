/*
 * Shows the saved last level and high score, with defaults 1 and 0, and keeps a single copy across
 * scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class PSGameSession : MonoBehaviour
{
    [SerializeField] Text scoreText;
    [SerializeField] Text lastLevelText;

    private void Awake()
    {
        SetUpSingleton();
    }

    private void SetUpSingleton()
    {
        
        // When a later scene brings another copy, that copy counts two here and destroys itself.
        if (FindObjectsOfType<PSGameSession>().Length > 1)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }

    }

    private void Start()
    {
        lastLevelText.text = PlayerPrefs.GetInt("lastLevel", 1).ToString();        
        scoreText.text = PlayerPrefs.GetInt("highScore", 0).ToString();
    }
}
