/*
 * Runs a clickable purchase button. Start fixes its position and launches Animate, which plays a
 * short growth burst and then swaps between two textures for as long as the object exists.
 * OnMouseDown acts only while GS.GamePaused is 0. If GS.PlayerMoney covers GS.FuelPenaltyCost, it
 * buys the refill, updates shared GS fields, tells FuelIndicator to animate and removes the
 * button; otherwise it spawns a warning text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;
[System.Serializable]
public partial class BuySeaMannajs : MonoBehaviour
{
	public GameObject Txt;
	public GameObject Sparks;
	public virtual void Start ()
{
	// The final position is x -30, y 6, z 0. Each axis is set through a copied Vector3 because a
	// transform's position cannot be assigned one component at a time.
	int tmpx=-30;
	Vector3 tmp= transform.position;
	tmp.x=tmpx;
	transform.position= tmp;
	int tmpy=0;
	Vector3 tmp1= transform.position;
	tmp1.z=tmpy;
	transform.position= tmp1;
	int tmpz=6;
	Vector3 tmp2= transform.position;
	tmp2.y=tmpz;
	transform.position= tmp2;
	StartCoroutine("Animate");
}
public virtual void Update ()
{
}
public virtual IEnumerator Animate ()
{
	float tmpx=0.5f;
	Vector3 tmp= transform.localScale;
	tmp.x=tmpx;
	transform.localScale= tmp;
	float tmpz=0.2f;
	Vector3 tmp1= transform.localScale;
	tmp1.z=tmpz;
	transform.localScale= tmp1;
	// Ten steps, 0.05 s apart, multiply x and z by 1.1. In half a second 0.5 grows to about 1.30
	// and 0.2 to about 0.52, and then the fixed sizes below replace them.
	int framecount=0;
	while (true)
	{
		yield return new WaitForSeconds(0.05f);
		float tmpx1= transform.localScale.x*1.1f ;
		Vector3 tmp2= transform.localScale;
		tmp2.x=tmpx1;
		transform.localScale= tmp2;
		float tmpz1= transform.localScale.z*1.1f ;
		Vector3 tmp3= transform.localScale;
		tmp3.z=tmpz1;
		transform.localScale= tmp3;
		framecount++;
		if (framecount==10)
		{
		    break;
		}
	}
	float tmpx2=0.512f;
	Vector3 tmp4= transform.localScale;
	tmp4.x=tmpx2;
	transform.localScale= tmp4;
	float tmpz2=0.296f;
	Vector3 tmp5= transform.localScale;
	tmp5.z=tmpz2;
	transform.localScale= tmp5;
	framecount=0;
	while (true)
	{
		yield return new WaitForSeconds(0.5f);
		// Alternates between BuyFuel/button0 and BuyFuel/button1 every half second.
		transform.renderer.material.mainTexture=(Texture2D)Resources.Load ("BuyFuel/button"+framecount.ToString (),typeof(Texture2D));
		if (framecount==0)
		{
		    framecount=1;
		}else{
		    framecount=0;
		}
	}
}
public virtual void OnMouseDown ()
{
	if (GS.GamePaused==0)
	{
		if (GS.FuelPenaltyCost<=GS.PlayerMoney)
		{
			// Fuel is set rather than added: it becomes 50 below GS.FuelMax whatever its current
			// level.
			GS.FuelCurrent=GS.FuelMax-50;
			GS.PlayerMoney-=GS.FuelPenaltyCost;
			audio.Play ();
			GameObject tmp= GameObject.Find ("FuelIndicator");
			FuelIndicatorjs FIjs= (FuelIndicatorjs)tmp.GetComponent ("FuelIndicatorjs");
			FIjs.animate=1;
			// With the renderer hidden and the collider disabled, the button takes no more clicks
			// during the two seconds before Destroy removes it.
			renderer.enabled=false;
			collider.enabled=false;
			Destroy (gameObject,2);
			GS.BuyMannaButtonVisible=0;
			Vector3 p=new Vector3 ();
			p.x=transform.position.x;
			p.z=transform.position.z;
			p.y=4;
			GameObject M= (GameObject)Instantiate (Sparks,p,Quaternion.identity);
			int tmpy=0;
			Vector3 tmp1= M.transform.eulerAngles;
			tmp1.y=tmpy;
			M.transform.eulerAngles= tmp1;
			int tmpx=90;
			Vector3 tmp2= M.transform.eulerAngles;
			tmp2.x=tmpx;
			M.transform.eulerAngles= tmp2;
			GS.PlayerScore-=5;
			Destroy (M,1);
		}else{
			GameObject txt= (GameObject) Instantiate (Txt,transform.position,Quaternion.identity);
			TextMesh txt2=(TextMesh)txt.GetComponent (typeof(TextMesh));
			txt2.text="Not enough money !";
			int tmpy1=0;
			Vector3 tmp3= txt.transform.eulerAngles;
			tmp3.y=tmpy1;
			txt.transform.eulerAngles= tmp3;
			int tmpx1=90;
			Vector3 tmp4= txt.transform.eulerAngles;
			tmp4.x=tmpx1;
			txt.transform.eulerAngles= tmp4;
		}
	}
}
public virtual void Main ()
{
}
}
