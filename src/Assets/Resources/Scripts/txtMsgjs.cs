/*
 * Moves a text object forward while it wobbles, then deletes it. Start records the starting x and
 * sets the rotation, and FixedUpdate then rocks the text, shifts x, moves it along z and destroys
 * it.
 */
using System;
using UnityEngine;

[Serializable]
public class txtMsgjs : MonoBehaviour
{
    public int modecount;

    public float orglocx;

    public txtMsgjs()
    {
    }

    public virtual void Start()
    {
        // FixedUpdate measures its side-to-side shift from this x, so the shift never builds up
        // over time.
        orglocx = transform.position.x;
        var angles = transform.eulerAngles;
        angles.y = 0;
        transform.eulerAngles = angles;
        angles = transform.eulerAngles;
        angles.x = 90;
        transform.eulerAngles = angles;
    }

    public virtual void FixedUpdate()
    {
        modecount++;
        Vector3 position;
        // Counts 1 to 5 turn one way with x at −0.05, and counts 6 to 10 turn back with x at
        // +0.05. This gives a 10-step wobble.
        if (modecount < 6)
        {
            transform.RotateAroundLocal(Vector3.up, 0.020f);
            position = transform.position;
            position.x = orglocx - 0.05f;
            transform.position = position;
        }
        else
        {
            transform.RotateAroundLocal(Vector3.down, 0.020f);
            position = transform.position;
            position.x = orglocx + 0.05f;
            transform.position = position;
        }
        if (modecount == 10) modecount = 0;
        position = transform.position;
        position.z = transform.position.z + 0.2f;
        transform.position = position;
        // At +0.2 per fixed step, the object is removed once its z is greater than 13.
        if (transform.position.z > 13) Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
