/*
 * Each platform reads the level from GameSession, chooses an obstacle count, places that many
 * obstacles at random depths, then slides itself to z = -140 over 5 s and is destroyed there by
 * Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Platform : MonoBehaviour
{
    [SerializeField] private GameObject engelObj;

    private int engelSayisi = 5;
    private int level = 1;

    // Start is called before the first frame update
    void Start()
    {
        level = FindObjectOfType<GameSession>().GetLevel();
        
        // Level 1 to 9 gives 3 obstacles and level 25 gives 5; level 150 or above matches no
        // branch and keeps the default of 5.
        if (level < 10)
        {
            engelSayisi = 3;
        }
        else if (level < 20)
        {
            engelSayisi = 4;
        }
        else if (level < 40)
        {
            engelSayisi = 5;
        }
        else if (level < 80)
        {
            engelSayisi = 6;
        }
        else if(level<150)
        {
            engelSayisi = 7;
        }
        this.gameObject.transform.eulerAngles = new Vector3(90, 0, 0);
        RastgeleEngelKonumlandir();
        StartCoroutine(MoveToPosition(this.gameObject.transform, new Vector3(0, 0, -140), 5f));
    }

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.transform.position.z <= -140f)
        {
            Destroy(this.gameObject);
        }
    }

    private void RastgeleEngelKonumlandir()
    {
        // Counts the field down, so it holds 0 once placement finishes.
        while (engelSayisi > 0)
        {
            // The float overload gives a depth from 5 to 150.
            float rngZ = Random.Range(5f, 150f);
            Vector3 yeniEngelPos = new Vector3(0, 0, rngZ);
            // The obstacle has no parent, so this platform's movement does not carry it along.
            Instantiate(engelObj,yeniEngelPos,Quaternion.identity);
            engelSayisi--;
        }
    }

    public IEnumerator MoveToPosition(Transform transform, Vector3 position, float timeToMove)
    {
        var currentPos = transform.position;
        var t = 0f;
        while (t < 1)
        {
            // Same timing as in EngelObject: t reaches 1 after about timeToMove seconds, then the
            // loop ends.
            t += Time.deltaTime / timeToMove;
            transform.position = Vector3.Lerp(currentPos, position, t);
            yield return null;
        }
    }
}
