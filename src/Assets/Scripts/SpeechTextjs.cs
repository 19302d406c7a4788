/*
 * Each frame the object shrinks its x and z scale by 1% and moves 0.05 forward in z. It also rocks
 * back and forth: for five frames it turns one way while sitting 0.05 left of its starting x, then
 * for five frames it turns back while sitting 0.05 right.
 */
using System;
using UnityEngine;

[Serializable]
public class SpeechTextjs : MonoBehaviour
{
	public int modecount;
	public float orglocx;

	public virtual void Start()
	{
		// Starting x is the centre that Update's left and right offsets swing around.
		orglocx = transform.position.x;
	}

	public virtual void Update()
	{
		Vector3 scale;
		Vector3 pos;
		scale = transform.localScale;
		scale.z = transform.localScale.z * 0.99f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.x = transform.localScale.x * 0.99f;
		transform.localScale = scale;
		modecount++;
		// modecount runs 1 to 10 and then resets, so ticks 1 to 5 take the left branch and ticks 6
		// to 10 the right.
		if (modecount < 6)
		{
			transform.RotateAroundLocal(Vector3.up, 0.1f);
			pos = transform.position;
			pos.x = orglocx - 0.05f;
			transform.position = pos;
		}
		else
		{
			transform.RotateAroundLocal(Vector3.down, 0.1f);
			pos = transform.position;
			pos.x = orglocx + 0.05f;
			transform.position = pos;
		}
		if (modecount == 10)
		{
			modecount = 0;
		}
		pos = transform.position;
		pos.z = transform.position.z + 0.05f;
		transform.position = pos;
	}

	public virtual void Main()
	{
	}
}
