/*
 * Makes this renderer's material slowly fade in and out. A coroutine updates the alpha every 0.1 s
 * while the game is not paused.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Water2js : MonoBehaviour
{
    public Water2js()
    {
    }

    public virtual void Start()
    {
        StartCoroutine(waitforme());
    }

    public virtual IEnumerator waitforme()
    {
        {
            while (true)
            {
                yield return new WaitForSeconds(.100f);
                if (GS.GamePaused == 0)
                {
                    // PingPong runs from 0 up to 3 and back to 0, so dividing by 3 gives a value
                    // from 0 to 1 that repeats every 6 s. For example, at 1.5 s the alpha is 0.3.
                    var lerp = Mathf.PingPong(Time.time, 3) / 3;
                    var color = renderer.material.color;
                    color.a = Mathf.Lerp(0.1f, 0.5f, lerp);
                    renderer.material.color = color;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
