/*
 * Puts a trap at a random spot, then swings it in a circle around a nearby centre while spinning
 * it on its own vertical axis. It holds still while the game is paused or while stopmove is
 * counting down, one frame at a time.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;


[Serializable]
public class MovingTrap1js : MonoBehaviour
{
	public Vector3 center;
	public int stopmove;
    
	public virtual void  Start ()
	{
		float randc;
        int xx;
        Vector3 pos;
		if (UnityEngine.Random.Range(1, 3) == 1)
		{
			xx = UnityEngine.Random.Range(-25,-5);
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
		xx = UnityEngine.Random.Range(-13, 5);
		pos = transform.position;
		pos.z = xx;
		transform.position = pos;

		center = transform.position;

		// The integer overload of Range excludes its maximum, so the centre lies 3 to 5 units
		// below the trap on both x and z.
		randc = UnityEngine.Random.Range(3, 6);
		center.x = center.x - randc;
		center.z = center.z - randc;
	}
	
	public virtual void  Update ()
	{
        if (GS.GamePaused == 0)
		    if (stopmove == 0)
		    {
			    transform.RotateAroundLocal(Vector3.up, 5 * Time.deltaTime);
			    transform.RotateAround(center, Vector3.up, 60 * Time.deltaTime);
		    }
		    else
			    stopmove--;
	}
}
