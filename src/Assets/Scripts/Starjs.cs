/*
 * Spins the object about its local up axis by a fixed step every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Starjs : MonoBehaviour
{
	public virtual void Update()
	{
		transform.RotateAroundLocal(Vector3.up, 0.03f);
	}

	public virtual void Main()
	{
	}
}
