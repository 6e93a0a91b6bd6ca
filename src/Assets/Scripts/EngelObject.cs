/*
 * Gives an obstacle a random tilt about z, then slides it to z = -150 over 7 seconds, where Update
 * destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EngelObject : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The integer overload excludes the upper bound, so the tilt is -90 to 89 degrees.
        int rastgele = Random.Range(-90, 90);
        this.gameObject.transform.eulerAngles = new Vector3(0, 0, rastgele);
        StartCoroutine(MoveToPosition(this.gameObject.transform, new Vector3(0, 0, -150), 7f));
    }

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.transform.position.z <= -150f)
        {
            Destroy(this.gameObject);
        }
    }

    public IEnumerator MoveToPosition(Transform transform, Vector3 position, float timeToMove)
    {
        var currentPos = transform.position;
        var t = 0f;
        while (t < 1)
        {
            // The last step can push t past 1, and Lerp clamps it to the target.
            t += Time.deltaTime / timeToMove;
            transform.position = Vector3.Lerp(currentPos, position, t);
            yield return null;
        }
    }
}
