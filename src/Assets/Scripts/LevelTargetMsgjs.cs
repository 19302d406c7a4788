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
		orglocx = transform.position.x;
		float num;
		Vector3 eulerAngles = transform.eulerAngles;
		num = eulerAngles.y = 0;
		Vector3 vector;
		transform.eulerAngles = vector = eulerAngles;
		float num2;
		Vector3 eulerAngles2 = transform.eulerAngles;
		num2 = eulerAngles2.x = 90;
		Vector3 vector2;
		transform.eulerAngles = vector2 = eulerAngles2;
	}
	
	public virtual void FixedUpdate()
	{
		if (GS.GamePaused == 0)
		{
			modecount++;
			if (modecount < 6)
			{
				transform.RotateAroundLocal(Vector3.up, 0.02f);
				float num;
				Vector3 position = transform.position;
				num = position.x = orglocx - 0.05f;
				Vector3 vector;
				transform.position = vector = position;
			}
			else
			{
				transform.RotateAroundLocal(Vector3.down, 0.02f);
				float num2;
				Vector3 position2 = transform.position;
				num2 = position2.x = orglocx + 0.05f;
				Vector3 vector2;
				transform.position = vector2 = position2;
			}
			if (modecount == 10)
			{
				modecount = 0;
			}
			float num3;
			Vector3 position3 = transform.position;
			num3 = position3.z = position3.z + 0.2f;
			Vector3 vector3;
			transform.position = vector3 = position3;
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
