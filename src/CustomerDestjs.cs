/*
 * Drives one waiting customer. Start records its original x position and scale, then runs Animate
 * and ProgressBar together. Animate plays a shrinking intro and may send a Tracker toward it;
 * after that it pulses and shakes while GS.GamePaused is 0. ProgressBar counts unpaused seconds
 * against GS.CustomerDeliveryTime. When time runs out, it frees the seat and building, updates
 * Playerjs, shows a random speech bubble, applies the penalty and destroys the customer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;
[System.Serializable]
public partial class CustomerDestjs : MonoBehaviour
{
public int typeid;
public int mode;
public float orgscalex;
public float orgscalez;
public float orglocx;
/// <summary>
/// seatid and buildingid select the objects named Seat&lt;n&gt; and Building&lt;n&gt;, and the
/// Playerjs.CustomerInSeat slot, that are released on timeout.
/// </summary>
public int seatid;
public int buildingid;
public int WaitCount;
public GameObject DestroySparkle;
public GameObject SpeechText;
public AudioClip sndCustomerBad1;
public GameObject Tracker;
public virtual void Start ()
{
	orglocx=transform.position.x;
	orgscalex=transform.localScale.x;
	orgscalez=transform.localScale.z;
	StartCoroutine("Animate");
	StartCoroutine("ProgressBar");
}
public virtual IEnumerator Animate ()
{
	// The intro sets x and z to 0.6, then subtracts 0.05 ten times at 0.01 s intervals, ending
	// near 0.1 before the recorded scale is restored.
	int modecount=0;
	float tmpx=0.6f;
	Vector3 tmp= transform.localScale;
	tmp.x=tmpx;
	transform.localScale= tmp;
	float tmpz=0.6f;
	Vector3 tmp1= transform.localScale;
	tmp1.z=tmpz;
	transform.localScale= tmp1;
	while (true)
	{
		yield return new WaitForSeconds(0.01f);
		float tmpx1= transform.localScale.x-0.05f;
		Vector3 tmp2= transform.localScale;
		tmp2.x=tmpx1;
		transform.localScale= tmp2;
		float tmpz1= transform.localScale.z-0.05f;
		Vector3 tmp3= transform.localScale;
		tmp3.z=tmpz1;
		transform.localScale= tmp3;
		modecount++;
		if (modecount==10)
		{
		    break;
		}
	}
	modecount=0;
	float tmpx2=orgscalex;
	Vector3 tmp4= transform.localScale;
	tmp4.x=tmpx2;
	transform.localScale= tmp4;
	float tmpz2=orgscalez;
	Vector3 tmp5= transform.localScale;
	tmp5.z=tmpz2;
	transform.localScale= tmp5;
	// When GS.TrackingOn is 1, a Tracker spawns at the Player object, receives this customer as
	// Dest and is destroyed after three seconds.
	if (GS.TrackingOn==1)
	{
	    GameObject P= GameObject.Find ("Player");
	    GameObject ED= (GameObject) Instantiate (Tracker,P.transform.position,Quaternion.identity);
	    Destroy (ED,3);
	    Trackerjs TRjs=(Trackerjs)ED.GetComponent ("Trackerjs");
	    TRjs.Dest=gameObject;
	}
	while (true)
	{
		yield return new WaitForSeconds(0.3f);
		if (GS.GamePaused==0)
		{
		    // Counts 1 to 10, one tick every 0.3 s. Ticks 1 to 5 shrink the scale by 0.02 and
		    // ticks 6 to 10 grow it by 0.02, so it is back where it began every three unpaused
		    // seconds.
		    modecount++;
		    if (modecount<6)
		    {
		        float tmpx3= transform.localScale.x-0.02f;
		        Vector3 tmp6= transform.localScale;
		        tmp6.x=tmpx3;
		        transform.localScale= tmp6;
		        float tmpz3= transform.localScale.z-0.02f;
		        Vector3 tmp7= transform.localScale;
		        tmp7.z=tmpz3;
		        transform.localScale= tmp7;
		    }else{
		        float tmpx4= transform.localScale.x+0.02f;
		        Vector3 tmp8= transform.localScale;
		        tmp8.x=tmpx4;
		        transform.localScale= tmp8;
		        float tmpz4= transform.localScale.z+0.02f;
		        Vector3 tmp9= transform.localScale;
		        tmp9.z=tmpz4;
		        transform.localScale= tmp9;
		    }
		    if (modecount==10)
		    modecount=0;
		    // x alternates between orglocx minus 0.05 and orglocx plus 0.05 on each tick, which
		    // makes a small shake.
		    if (mode==0)
		    {
		        float tmpx5= orglocx-0.05f;
		        Vector3 tmp10= transform.position;
		        tmp10.x=tmpx5;
		        transform.position= tmp10;
		        mode=1;
		    }else{
		        float tmpx6= orglocx+0.05f;
		        Vector3 tmp11= transform.position;
		        tmp11.x=tmpx6;
		        transform.position= tmp11;
		        mode=0;
		    }
		}
	}
}
public virtual IEnumerator ProgressBar ()
{
	int modecount=0;
	// This is the per-second shrink of the bar. With a CustomerDeliveryTime of 10, dec is 0.133,
	// and ten ticks remove 1.33 in total.
	var dec = 1.33f / GS.CustomerDeliveryTime;
	while (true)
	{
		yield return new WaitForSeconds(1);
		if (GS.GamePaused==0)
		{
		    modecount++;
		    // Time runs out on the first unpaused second after CustomerDeliveryTime seconds; with
		    // a value of 10, that is tick 11.
		    if (modecount<=GS.CustomerDeliveryTime)
		    {
		        var pbfg = transform.Find ("PrgBarFG");
		        float tmpx= pbfg.transform.localScale.x-dec;
		        Vector3 tmp= pbfg.transform.localScale;
		        tmp.x=tmpx;
		        pbfg.transform.localScale= tmp;
		        float tmpx1= pbfg.transform.position.x-dec;
		        Vector3 tmp1= pbfg.transform.position;
		        tmp1.x=tmpx1;
		        pbfg.transform.position= tmp1;
		    }else{
		        var pbfg1 = transform.Find ("PrgBarFG").gameObject;
		        var pbbg = transform.Find ("PrgBarBg").gameObject;
		        Destroy (pbfg1);
		        Destroy (pbbg);
		        audio.Play ();
		        GameObject seat=GameObject.Find ("Seat"+seatid.ToString ());
		        seat.renderer.material.mainTexture=(Texture2D)Resources.Load ("CustomerRnd/Fish0",typeof(Texture2D));
		        GameObject plr = GameObject.Find ("Player");
		        Playerjs Plrjs = (Playerjs)plr.GetComponent ("Playerjs");
		        Plrjs.CustomerInSeat[seatid]=0;
		        Plrjs.SeatsOccupied=Plrjs.SeatsOccupied-1;
		        GameObject M = (GameObject) Instantiate (DestroySparkle,transform.position,Quaternion.identity);
		        Destroy (M,2);
		        GameObject building=GameObject.Find ("Building"+buildingid.ToString ());
		        Buildingjs Bjs=(Buildingjs)building.GetComponent ("Buildingjs");
		        Bjs.occupied=0;
		        Seatjs Sjs=(Seatjs)seat.GetComponent ("Seatjs");
		        Sjs.animate=1;
		        Vector3 p=new Vector3 ();
		        p.x=transform.position.x+2;
		        p.z=transform.position.z+2;
		        p.y=transform.position.y+1;
		        GameObject S= (GameObject)Instantiate (SpeechText,p,Quaternion.identity);
		        int tmpy=180;
		        Vector3 tmp2= S.transform.eulerAngles;
		        tmp2.y=tmpy;
		        S.transform.eulerAngles= tmp2;
		        // The integer overload of Random.Range excludes its upper bound, so text1 to
		        // text10 can be chosen.
		        int speechtextid=UnityEngine.Random.Range (1,11);
		        Texture2D T=(Texture2D)Resources.Load ("speech3/text"+speechtextid.ToString (),typeof(Texture2D));
		        S.renderer.material.mainTexture=T;
		        // The longer side of the texture gets 0.8 and the other side keeps the aspect
		        // ratio. For example, a 200 by 100 texture gives x 0.8 and z 0.4.
		        if (T.width>T.height)
		        {
		            float tmpx2=0.8f;
		            Vector3 tmp3= S.transform.localScale;
		            tmp3.x=tmpx2;
		            S.transform.localScale= tmp3;
		            float tmpz= 0.8f*T.height/T.width;
		            Vector3 tmp4= S.transform.localScale;
		            tmp4.z=tmpz;
		            S.transform.localScale= tmp4;
		        }else{
		            float tmpz1=0.8f;
		            Vector3 tmp5= S.transform.localScale;
		            tmp5.z=tmpz1;
		            S.transform.localScale= tmp5;
		            float tmpx3= 0.8f*T.width/T.height;
		            Vector3 tmp6= S.transform.localScale;
		            tmp6.x=tmpx3;
		            S.transform.localScale= tmp6;
		        }
		        Destroy (S,2);
		        // The tag and the hidden renderer take effect at once, while the object itself
		        // remains for two more seconds.
		        gameObject.tag="dead";
		        renderer.enabled=false;
		        // GS.NoDeliveryPenalty is deducted only when GS.DifficultyLevel is below 3, and
		        // money is clamped at 0.
		        if (GS.DifficultyLevel<3)
		        {
		            GS.PlayerMoney-=GS.NoDeliveryPenalty;
		            if (GS.PlayerMoney<0)
		            GS.PlayerMoney=0;
		        }
		        Destroy (gameObject,2);
		        GS.CustomersNotDropped++;
		        // yield break ends only this coroutine; Animate keeps running until the object is
		        // destroyed.
		        yield break;
		    }
		}
	}
}
public virtual void Main ()
{
}
}
