/*
 * Drifts this object back and forth across a rectangle in the x–z plane. Every 0.1 s it adds movex
 * and movez to the position, and it reverses either step once the position passes a bound.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WaveLightjs : MonoBehaviour
{
    public float movex;

    public float movez;

    public WaveLightjs()
    {
        // The first steps are 0.5. After the first bounce on an axis, that axis uses steps of
        // 0.25.
        movex = 0.5f;
        movez = 0.5f;
    }

    public virtual void Start()
    {
        StartCoroutine(Animate());
    }

    public virtual IEnumerator Animate()
    {
        while (true)
        {
            yield return new WaitForSeconds(.100f);
            var position = transform.position;
            position.x = transform.position.x + movex;
            transform.position = position;
            position = transform.position;
            position.z = transform.position.z + movez;
            transform.position = position;
            // The bounds are checked after the move, so the position can go up to one step past x
            // ±32, z −10 or z 5 before it turns back.
            if (transform.position.x < -32) movex = 0.25f;
            if (transform.position.x > 32) movex = -0.25f;
            if (transform.position.z < -10) movez = 0.25f;
            if (transform.position.z > 5) movez = -0.25f;
        }
    }

    public virtual void Main()
    {
    }
}
