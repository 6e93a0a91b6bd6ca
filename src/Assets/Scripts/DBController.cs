using UnityEngine;

public class DBController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 for a missing key, so defaults are written only on first launch.
        if (PlayerPrefs.GetInt("ilkAyarlama") == 0)
        {
            DBIlkAyarlar();
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void DBIlkAyarlar()
    {
        PlayerPrefs.SetInt("ilkAyarlama", 1);
        PlayerPrefs.SetInt("highScore", 0);
        PlayerPrefs.SetInt("lastLevel", 1);
    }


}
