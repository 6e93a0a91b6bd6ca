/*
 * Shows the saved high score, or 0 when none is stored, in scoreText at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartGameSession : MonoBehaviour
{
   [SerializeField] Text scoreText;

    private int highScore;

    private void Start()
    {
        highScore= PlayerPrefs.GetInt("highScore", 0);
        scoreText.text = highScore.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
