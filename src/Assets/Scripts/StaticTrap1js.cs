/*
 * Spins the object about its up axis each frame unless the game is paused.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;


[Serializable]
public class StaticTrap1js : MonoBehaviour
{    
	public virtual void  Update ()
	{
		if (GS.GamePaused == 0)
			transform.RotateAroundLocal(Vector3.up, 5 * Time.deltaTime);
	}
}
