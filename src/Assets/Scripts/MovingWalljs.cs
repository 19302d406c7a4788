/*
 * Gives a wall a random orientation, then slides it back and forth between minpos and maxpos in a
 * coroutine. Orientation 1 leaves the wall unrotated and moves it along z, while orientation 2
 * turns it 90 degrees about y and moves it along x. Both loops step every 0.05 seconds and skip
 * steps while GS.GamePaused is nonzero.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MovingWalljs : MonoBehaviour
{
	public int orientation;
	public Single maxpos;
	public Single minpos;
	public int stopmove;
    
	public virtual void  Start ()
	{
		// Range(1, 100) returns 1 to 99, so the modulo always gives 1 or 2.
		orientation = UnityEngine.Random.Range(1, 100) % 2 + 1;

        int xx;
        Vector3 pos;
        Vector3 angles;
		
		if (orientation == 1)
		{
			if (UnityEngine.Random.Range(1, 3) == 1)
			{
				xx = UnityEngine.Random.Range(-25, -5);
				pos = transform.position;
				pos.x = xx;
				transform.position = pos;
			}
			else
			{
				xx = UnityEngine.Random.Range(5, 25);
				pos = transform.position;
				pos.x = xx;
				transform.position = pos;
			}
			
			// maxpos falls in -12..4, and minpos lies 10 to 14 below it, clamped at -19. For
			// example, maxpos 0 and a draw of 12 give minpos -12.
			maxpos = UnityEngine.Random.Range(-12, 5);
			minpos = maxpos - UnityEngine.Random.Range(10, 15);
			
			if (minpos < -19)
				minpos = -19;
			
			pos = transform.position;
			pos.z = minpos;
			transform.position = pos;
			angles = transform.eulerAngles;
			angles.y = 0;
			transform.eulerAngles = angles;
			angles = transform.eulerAngles;
			angles.x = 0;
			transform.eulerAngles = angles;
			StartCoroutine(Animate1());
		}
		else if (orientation == 2)
		{
			if (UnityEngine.Random.Range(1, 3) == 1)
			{
				xx = UnityEngine.Random.Range(-25, -5);
				pos = transform.position;
				pos.x = xx;
				transform.position = pos;
			}
			else
			{
				xx = UnityEngine.Random.Range(5, 25);
				pos = transform.position;
				pos.x = xx;
				transform.position = pos;
			}
			
			maxpos = UnityEngine.Random.Range(-24, 31);
			minpos = maxpos - UnityEngine.Random.Range(10, 20);
			
			if (minpos < -31)
				minpos = -31;
			
			pos = transform.position;
			// The wall starts at minpos along x, which is its axis of travel.
			pos.x = minpos;
			transform.position = pos;
			angles = transform.eulerAngles;
			angles.y = 90;
			transform.eulerAngles = angles;
			angles = transform.eulerAngles;
			angles.x = 0;
			transform.eulerAngles = angles;
			StartCoroutine(Animate2());
		}
	}

    public virtual IEnumerator Animate1()
    {
        float aga = 0.5f;
        float agb = -0.5f;
        float inc = 0;
        while (true)
        {
            yield return new WaitForSeconds(0.05f);
            // A nonzero stopmove makes each tick count it down instead of moving, so the wall
            // holds still for that many ticks.
            if (GS.GamePaused == 0)
                if (stopmove == 0)
                {
                    Vector3 pos = transform.position;
                    pos.z = pos.z + inc;
                    transform.position = pos;
                    // inc starts at 0 and the wall starts exactly at minpos, so the first unpaused
                    // step sets inc to 0.5. The wall then climbs until it reaches maxpos and
                    // reverses. With minpos -12 and maxpos 0, that is 24 steps, about 1.2 seconds
                    // each way.
                    if (transform.position.z <= minpos)
                        inc = aga;
                    if (transform.position.z >= maxpos)
                        inc = agb;
                }
                else
                    stopmove--;
        }
    }

    /// <summary>
    /// Works the same way as Animate1, but along x.
    /// </summary>
    public virtual IEnumerator Animate2()
    {
        float aga = 0.5f;
        float agb = -0.5f;
        float inc = 0;
        while (true)
        {
            yield return new WaitForSeconds(0.05f);
            if (GS.GamePaused == 0)
                if (stopmove == 0)
                {
                    Vector3 pos = transform.position;
                    pos.x = pos.x + inc;
                    transform.position = pos;
                    if (transform.position.x <= minpos)
                        inc = aga;
                    if (transform.position.x >= maxpos)
                        inc = agb;
                }
                else
                    stopmove--;
        }
    }
}
