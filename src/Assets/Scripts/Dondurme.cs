/*
 * Turns its own object while one finger drags sideways on the screen, keeping the angle in the
 * degrees field. Start seeds that field from the object's current Euler angle, and Move, run every
 * frame, adds or subtracts 120 degrees per second and writes the whole Euler vector back. Only
 * objects named exactly Platform or Engel(Clone) are seeded and rotated.
 */
using UnityEngine;

public class Dondurme : MonoBehaviour
{
    /// <summary>
    /// Stays 90 unless Start seeds it from one of the two matching object names.
    /// </summary>
    private float degrees = 90;
    // Start is called before the first frame update
    void Start()
    {
        if (this.gameObject.name == ("Platform"))
        {
            degrees = this.gameObject.transform.eulerAngles.x;
        }
        else if (this.gameObject.name == ("Engel(Clone)"))
        {
            degrees = this.gameObject.transform.eulerAngles.z;
        }
    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }

    private void Move()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                if (Input.GetTouch(0).deltaPosition.x > 0)
                {
                    // Dragging right lowers the angle; at 60 fps a frame lasts about 0.0167 s, so
                    // each frame turns about 2 degrees.
                    degrees -= 120 * Time.deltaTime;
                    if (this.gameObject.name == ("Platform"))
                    {
                        // The y and z angles are forced to 90 every frame, whatever they were
                        // before.
                        this.gameObject.transform.eulerAngles = new Vector3(degrees, 90, 90);
                    }
                    else if (this.gameObject.name == ("Engel(Clone)"))
                    {
                        this.gameObject.transform.eulerAngles = new Vector3(0, 0, degrees);
                    }
                }
                if (Input.GetTouch(0).deltaPosition.x < 0)
                {
                    degrees += 120 * Time.deltaTime;
                    if (this.gameObject.name == ("Platform"))
                    {
                        this.gameObject.transform.eulerAngles = new Vector3(degrees, 90, 90);
                    }
                    else if (this.gameObject.name == ("Engel(Clone)"))
                    {
                        this.gameObject.transform.eulerAngles = new Vector3(0, 0, degrees);
                    }
                }
            }
        }
    }
}
