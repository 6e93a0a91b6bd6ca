/*
 * Spawns a level-dependent number of platforms at z = 100, one every 1/spawnRate seconds, and
 * counts the exits that Ball reports. When the exit count reaches one more than the platform
 * count, it raises the level through GameSession and turns on the ball's gravity.
 */
using UnityEngine;

public class PlatformSpawner : MonoBehaviour
{
    [SerializeField] private GameObject platformObj;
    [SerializeField] private GameObject ballObj;
    [SerializeField] private float spawnRate = 0.3f;
    private int currentSpawnSayi;
    private int platformSpawnSayi=5;
    private int cikilanPlatformSayi;
    private float nextTimeToSpawn;
    private int level = 1;

    // Start is called before the first frame update
    void Start()
    {
        level = FindObjectOfType<GameSession>().GetLevel();
        // Levels 1 to 4 give 5 platforms, 5 to 9 give 6, 10 to 19 give 7, and 20 or more give 8.
        if (level < 5)
        {
            platformSpawnSayi = 5;
        }
        else if (level < 10)
        {
            platformSpawnSayi = 6;
        }
        else if (level < 20)
        {
            platformSpawnSayi = 7;
        }
        else if (level >= 20)
        {
            platformSpawnSayi = 8;
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (currentSpawnSayi < platformSpawnSayi)
        {
            // nextTimeToSpawn starts at 0, so the first platform appears on the first frame.
            if(Time.time >= nextTimeToSpawn)
            {
                Vector3 yeniPlatformPos = new Vector3(0, 0, 100);
                Instantiate(platformObj, yeniPlatformPos, Quaternion.identity);
                currentSpawnSayi++;
                // With spawnRate 0.3 the gap is about 3.33 s; a spawnRate of 0 makes it infinite,
                // which stops further spawns.
                nextTimeToSpawn = Time.time + 1 / spawnRate;
            }
            
        }
    }

    public void CikilanPlatformSayiGuncelle()
    {
        cikilanPlatformSayi++;
        // The equality check fires only once, for example on the sixth exit when 5 platforms were
        // spawned.
        if (cikilanPlatformSayi == platformSpawnSayi + 1)
        {            
            FindObjectOfType<GameSession>().LevelArttir();
            ballObj.GetComponent<Rigidbody>().useGravity = true;

        }
    }
}
