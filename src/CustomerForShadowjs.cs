/*
 * Moves a pulsing, wobbling figure to the left. Every 0.1 s while GS.GamePaused is 0, Animate
 * steps it 1 unit along negative x and destroys it once x drops below -32.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;
[System.Serializable]
public partial class CustomerForShadowjs : MonoBehaviour
{
public int typeid;
public int mode;
public virtual void Start ()
{
	StartCoroutine("Animate");
}
public virtual IEnumerator Animate ()
{
	int modecount=0;
	while (true)
	{
		yield return new WaitForSeconds(0.1f);
		if (GS.GamePaused==0)
		{
		    // Ticks 1 to 5 shrink x and z by 0.01 and turn it one way; ticks 6 to 10 grow it and
		    // turn it back. After that the count restarts, so each unpaused second ends at the
		    // starting size and angle.
		    modecount++;
		    if (modecount<6)
		    {
		        float tmpx= transform.localScale.x-0.01f;
		        Vector3 tmp= transform.localScale;
		        tmp.x=tmpx;
		        transform.localScale= tmp;
		        float tmpz= transform.localScale.z-0.01f;
		        Vector3 tmp1= transform.localScale;
		        tmp1.z=tmpz;
		        transform.localScale= tmp1;
		        transform.RotateAroundLocal (Vector3.up,0.05f);
		    }else{
		        float tmpx1= transform.localScale.x+0.01f;
		        Vector3 tmp2= transform.localScale;
		        tmp2.x=tmpx1;
		        transform.localScale= tmp2;
		        float tmpz1= transform.localScale.z+0.01f;
		        Vector3 tmp3= transform.localScale;
		        tmp3.z=tmpz1;
		        transform.localScale= tmp3;
		        transform.RotateAroundLocal (Vector3.down,0.05f);
		    }
		    // At 10 units per unpaused second, an object starting at x 0 is removed on the 33rd
		    // tick, when x reaches -33.
		    float tmpx2= transform.position.x-1;
		    Vector3 tmp4= transform.position;
		    tmp4.x=tmpx2;
		    transform.position= tmp4;
		    if (!(transform.position.x>=-32))
		    Destroy (gameObject);
		    if (modecount==10)
		    modecount=0;
		    if (mode==0)
		    mode=1; else
		    mode=0;
		}
	}
}
public virtual void Main ()
{
}
}
