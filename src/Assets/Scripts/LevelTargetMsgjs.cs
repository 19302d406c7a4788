/*
 * Lays the message flat (x 90, y 0) and moves it along +z by 0.2 each fixed step while it sways.
 * It is destroyed once it passes z 13, and it holds still while the game is paused.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LevelTargetMsgjs : MonoBehaviour
{
	public int modecount;
	
	public float orglocx;
	
	public LevelTargetMsgjs()
	{
	}
	
	public virtual void Start()
	{
		// The original x is saved so the sway stays centred on where the object started.
		orglocx = transform.position.x;
		Vector3 eulerAngles = transform.eulerAngles;
		eulerAngles.y = 0;
		transform.eulerAngles = eulerAngles;
		Vector3 eulerAngles2 = transform.eulerAngles;
		eulerAngles2.x = 90;
		transform.eulerAngles = eulerAngles2;
	}
	
	public virtual void FixedUpdate()
	{
		if (GS.GamePaused == 0)
		{
			modecount++;
			// Steps 1-5 rotate one way with x at 0.05 left of the start, and steps 6-10 rotate
			// back with x at 0.05 right. The reset at 10 repeats the cycle every ten fixed steps.
			if (modecount < 6)
			{
				transform.RotateAroundLocal(Vector3.up, 0.02f);
				Vector3 position = transform.position;
				position.x = orglocx - 0.05f;
				transform.position = position;
			}
			else
			{
				transform.RotateAroundLocal(Vector3.down, 0.02f);
				Vector3 position2 = transform.position;
				position2.x = orglocx + 0.05f;
				transform.position = position2;
			}
			if (modecount == 10)
			{
				modecount = 0;
			}
			Vector3 position3 = transform.position;
			position3.z = position3.z + 0.2f;
			transform.position = position3;
			if (transform.position.z > 13)
			{
				Destroy(gameObject);
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
