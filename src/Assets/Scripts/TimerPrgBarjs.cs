/*
 * Shrinks a bar as GS.TimeCurrent falls. It recalculates only when the value changes, and stops
 * once it reaches zero.
 */
using System;
using UnityEngine;

[Serializable]
public class TimerPrgBarjs : MonoBehaviour
{
	public int ScreenValue;

	public virtual void Update()
	{
		if (ScreenValue != GS.TimeCurrent && !(GS.TimeCurrent <= 0))
		{
			float offset;
			float barScale;
			float barX;
			Vector3 scale;
			Vector3 pos;
			// Full scale is 0.75, and moving x keeps the bar's left end fixed. At half time the
			// scale is 0.375 and the offset is (7.4 - 3.7) / 2 = 1.85, so x goes from 11.5 to
			// 9.65.
			barScale = 0.75f / GS.TimeMax * GS.TimeCurrent;
			scale = transform.localScale;
			scale.x = barScale;
			transform.localScale = scale;
			offset = 9.866667f * transform.localScale.x;
			offset = (7.4f - offset) / 2;
			barX = 11.5f - offset;
			pos = transform.position;
			pos.x = barX;
			transform.position = pos;
			ScreenValue = (int)GS.TimeCurrent;
		}
	}

	public virtual void Main()
	{
	}
}
