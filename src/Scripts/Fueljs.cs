/*
 * Makes a fuel pickup pulse and jitter: every 0.3 seconds it shrinks or grows its x and z scale
 * and shifts its x position 0.05 to either side of where it started.
 */
using UnityEngine;
using System; 
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Fueljs : MonoBehaviour {
	public int mode = 0;
	public float orglocx = 0;
	public virtual void Start (  ) {
		orglocx = transform.position.x;
		StartCoroutine ( Animate () );
	}
	public virtual IEnumerator Animate (  ) {
		int modecount = 0;
		while(true)
		{
			yield return new WaitForSeconds(.3f);
			// modecount runs from 1 to 10: ticks 1–5 shrink and ticks 6–10 grow, by the last
			// frame's Time.deltaTime, then it resets after the tenth.
			modecount++;
			if ( modecount < 6 ) {
				float scalex = transform.localScale.x-Time.deltaTime;
				Vector3 scale = transform.localScale;
				scale.x = scalex;
				transform.localScale = scale;
				float scalez = transform.localScale.z-Time.deltaTime;
				Vector3 scale2 = transform.localScale;
				scale2.z = scalez;
				transform.localScale = scale2;
			}
			else {
				
				float scalex = transform.localScale.x+Time.deltaTime;
				Vector3 scale = transform.localScale;
				scale.x = scalex;
				transform.localScale = scale;
				float scalez = transform.localScale.z+Time.deltaTime;
				Vector3 scale2 = transform.localScale;
				scale2.z = scalez;
				transform.localScale = scale2;
			}
			if ( modecount == 10 ) {
				modecount = 0;
			}
			// mode alternates each tick, so x flips between orglocx - 0.05 and orglocx + 0.05
			// around the start position captured in Start.
			if ( mode == 0 ) {
				float posx = orglocx-.05f;
				Vector3 pos = transform.position;
				pos.x = posx;
				transform.position = pos;
				mode = 1;
			}
			else {
				float posx = orglocx+.05f;
				Vector3 pos = transform.position;
				pos.x = posx;
				transform.position = pos;
				mode = 0;
			}
		}
	}
}
