using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelBar : MonoBehaviour
{
    [SerializeField] private Image levelBar;
    [SerializeField] private float toplamZaman=25f;

    private float gecenZaman;
    // Start is called before the first frame update
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
        if(SceneManager.GetActiveScene().name == "Game")
        {
            gecenZaman += Time.deltaTime;
            // Fill reaches 1 after toplamZaman seconds in "Game"; gecenZaman is never reset here,
            // so only a new instance restarts it.
            levelBar.fillAmount = gecenZaman / toplamZaman;
            print(gecenZaman / toplamZaman);
            print(gecenZaman);
        }
       
        
    }
}
