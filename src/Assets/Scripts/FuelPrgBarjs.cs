/*
 * Resizes the fuel bar to FuelCurrent/FuelMax of its full 0.75 width, only when fuel has changed,
 * and shifts the bar so its left end stays put.
 */
using UnityEngine;
using System; 

[Serializable]
public class FuelPrgBarjs : MonoBehaviour {
	public float ScreenValue = 0f;
	public virtual void Update (  ) {
		if ( ScreenValue != GS.FuelCurrent ) {
			float full = .75f;
			float barval = full/GS.FuelMax*GS.FuelCurrent;
			float len1;
			float n;
			float lensum;
			float adjust;
			Vector3 X;
			X = transform.localScale;
			X.x = barval;
			transform.localScale = X;
			// Full length is 9.866667 × 0.75 = 7.4. At half fuel len1 = 3.7, so the centre moves
			// 1.85 left of -12.5, to -14.35.
			len1 = 9.866667f*transform.localScale.x;
			lensum = 7.4f - len1;
			adjust = lensum/2;
			n = -12.5f - adjust;
			Vector3 Z;
			Z = transform.position;
			Z.x = n;
			transform.position = Z;
			ScreenValue = GS.FuelCurrent;
		}
	}
}
