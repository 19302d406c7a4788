/*
 * Replaces the system cursor. Start hides it, and every frame Update puts this object at the
 * origin of the main camera's mouse ray, with its height fixed at 5.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;
[System.Serializable]
public partial class Cursorjs : MonoBehaviour
{
public virtual void Start ()
{
	Screen.showCursor=false;
}
public virtual void Update ()
{
	Ray ray= Camera.main.ScreenPointToRay (Input.mousePosition);
	Vector3 tmp= ray.GetPoint (0);
	tmp.y=transform.position.y;
	Vector3 p= tmp;
	Vector3 tmp1= p;
	tmp1.y=5;
	transform.position= tmp1;
}
public virtual void Main ()
{
}
}
