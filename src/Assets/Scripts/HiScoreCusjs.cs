/*
 * Moves an object on the X/Z plane at a fixed speed and bounces it inside a box. It also spins the
 * object and gives it a new light random colour every half second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class HiScoreCusjs : MonoBehaviour
{
	public int Dirx;
	
	public int Dirz;
	
	public HiScoreCusjs()
	{
	}
	
	public virtual void Start()
	{
		// With int arguments Range(1, 100) returns 1..99, and 33 of those are multiples of 3. So
		// each axis starts in the positive direction about one time in three.
		if (UnityEngine.Random.Range(1, 100) % 3 == 0)
		{
			Dirx = 1;
		}
		else
		{
			Dirx = -1;
		}
		if (UnityEngine.Random.Range(1, 100) % 3 == 0)
		{
			Dirz = 1;
		}
		else
		{
			Dirz = -1;
		}
		// Each channel is drawn from 0.5 to 1, which keeps the colours light.
		renderer.material.color = new Color(UnityEngine.Random.Range(0.5f, 1), UnityEngine.Random.Range(0.5f, 1), UnityEngine.Random.Range(0.5f, 1), 1);
		StartCoroutine(Animate());
	}
	
	public virtual void Update()
	{
		transform.RotateAroundLocal(Vector3.up, 3 * Time.deltaTime);

		Vector3 position = transform.position;
		// Each axis moves 6 units per second, scaled by the frame time.
		position.x = position.x + Dirx * 6 * Time.deltaTime;
		transform.position = position;
		Vector3 position2 = transform.position;
		position2.z = position2.z + Dirz * 6 * Time.deltaTime;
		transform.position = position2;
		// The box is x in [-55, 3] and z in [-19, 5]. Crossing an edge only sets the direction, so
		// the object can overshoot by one frame's step before it turns back.
		if (transform.position.z < -19)
		{
			Dirz = 1;
		}
		if (transform.position.z > 5)
		{
			Dirz = -1;
		}
		if (transform.position.x < -55)
		{
			Dirx = 1;
		}
		if (transform.position.x > 3)
		{
			Dirx = -1;
		}
	}

	public virtual System.Collections.IEnumerator Animate()
	{
		
			while (true)
			{
				yield return new WaitForSeconds(0.5f);
				renderer.material.color = new Color(UnityEngine.Random.Range(0.5f, 1f), UnityEngine.Random.Range(0.5f, 1f), UnityEngine.Random.Range(0.5f, 1f), 1);
			}
	}
	
	public virtual void Main()
	{
	}
}
