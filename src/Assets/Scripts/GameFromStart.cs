using UnityEngine;

public class GameFromStart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Loading this scene bounces straight into "Game" on its first frame.
        FindObjectOfType<LevelManager>().LoadGameScene();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
