/*
 * Makes the object wander inside a box. Each frame it spins a little and jumps a random whole step
 * in both x and z. It is then clamped to x from -30 to 28 and z from -20 to 4.6.
 */
using System;
using UnityEngine;

[Serializable]
public class StrayBubblejs : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Vector3 pos;
		transform.RotateAroundLocal(Vector3.up, 0.05f);
		// The integer Range(1, 100) returns 1 to 99, so about half the frames move up in both axes
		// and half move down. Each axis draws its own step of 1 to 4.
		if (UnityEngine.Random.Range(1, 100) % 2 == 0)
		{
			pos = transform.position;
			pos.x = transform.position.x + UnityEngine.Random.Range(1, 5);
			transform.position = pos;
			pos = transform.position;
			pos.z = transform.position.z + UnityEngine.Random.Range(1, 5);
			transform.position = pos;
		}
		else
		{
			pos = transform.position;
			pos.x = transform.position.x - UnityEngine.Random.Range(1, 5);
			transform.position = pos;
			pos = transform.position;
			pos.z = transform.position.z - UnityEngine.Random.Range(1, 5);
			transform.position = pos;
		}
		// Clamping runs after the move, so the object ends every frame inside the box.
		if (!(transform.position.x >= -30))
		{
			pos = transform.position;
			pos.x = -30;
			transform.position = pos;
		}
		if (!(transform.position.x <= 28))
		{
			pos = transform.position;
			pos.x = 28;
			transform.position = pos;
		}
		if (!(transform.position.z >= -20))
		{
			pos = transform.position;
			pos.z = -20;
			transform.position = pos;
		}
		if (!(transform.position.z <= 4.6f))
		{
			pos = transform.position;
			pos.z = 4.6f;
			transform.position = pos;
		}
	}

	public virtual void Main()
	{
	}
}
