/*
 * Moves a UFO a fixed amount each physics step. It goes right when it was spawned at the left
 * point and left otherwise, and the vertical sign flips each time it hits an "UfoWall" trigger. An
 * "UfoDestroyer" trigger removes it.
 */
using UnityEngine;

public class UfoBehavior : MonoBehaviour
{
    public bool leftPoint;

    public float xSpeed;
    public float ySpeed;
    public bool direction;
    float curYSpeed;

    /// <summary>
    /// The step is per FixedUpdate, not scaled by time. With xSpeed 0.05, ySpeed 0.02, leftPoint
    /// false and direction false, the UFO moves by (−0.05, −0.02), and after a wall hit by (−0.05,
    /// +0.02).
    /// </summary>
    void FixedUpdate()
    {
        if (leftPoint)
        {
            if (!direction)
            {
                this.gameObject.transform.position += new Vector3(xSpeed, ySpeed, 0);
            }
            else
            {
                this.gameObject.transform.position += new Vector3(xSpeed, -ySpeed, 0);
            }
        }
        else
        {
            if (!direction)
            {
                this.gameObject.transform.position -= new Vector3(xSpeed, ySpeed, 0);
            }
            else
            {
                this.gameObject.transform.position -= new Vector3(xSpeed, -ySpeed, 0);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "UfoWall")
        {
            direction = !direction;
        }
        if (other.gameObject.tag == "UfoDestroyer")
        {
            Destroy(this.gameObject);
        }
    }
}
