/*
 * Each frame shrinks the object's x and z scale by 0.8 per second, turns it slightly about its
 * local up axis and lowers its material alpha by 0.1. A fully opaque color therefore reaches zero
 * alpha after ten frames.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;
[System.Serializable]
public partial class CustomerFadingjs : MonoBehaviour
{
public virtual void Update ()
{
	float tmpx= transform.localScale.x-0.8f*Time.deltaTime;
	Vector3 tmp= transform.localScale;
	tmp.x=tmpx;
	transform.localScale= tmp;
	float tmpy= transform.localScale.z-0.8f*Time.deltaTime;
	Vector3 tmp1= transform.localScale;
	tmp1.z=tmpy;
	transform.localScale= tmp1;
	transform.RotateAroundLocal (Vector3.up,0.25f);
	float tmpa= renderer.material.color.a-0.1f;
	Color tmp2= renderer.material.color;
	tmp2.a=tmpa;
	renderer.material.color= tmp2;
}
public virtual void Main ()
{
}
}
