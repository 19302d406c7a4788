/*
 * Shrinks x and z scale by a fixed 0.002 every frame, so the speed depends on the frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class Tracker2js : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Vector3 scale;
		scale = transform.localScale;
		scale.x = transform.localScale.x - 0.002f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.z = transform.localScale.z - 0.002f;
		transform.localScale = scale;
	}

	public virtual void Main()
	{
	}
}
