using UnityEngine;
using UnityEngine.SceneManagement;

public class Ball : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Also matches "Engel(Clone)"; touching any such collider ends the run.
        if (other.name.Contains("Engel"))
        {
            FindObjectOfType<GameSession>().LoadGO();
        }
    }
    private void OnTriggerExit(Collider other)
    {
        // Every exited collider counts toward level completion.
        FindObjectOfType<PlatformSpawner>().CikilanPlatformSayiGuncelle();
    }
}
