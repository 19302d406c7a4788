/*
 * On start, places the object at x 1 and z -7.5 with y angle 0, keeping its height. It then drifts
 * 0.2 forward in z every frame, with no stop in this script.
 */
using System;
using UnityEngine;

[Serializable]
public class TargetAchievedjs : MonoBehaviour
{
	public virtual void Start()
	{
		Vector3 pos;
		Vector3 angles;
		pos = transform.position;
		pos.x = 1;
		transform.position = pos;
		pos = transform.position;
		pos.z = -7.5f;
		transform.position = pos;
		angles = transform.eulerAngles;
		angles.y = 0;
		transform.eulerAngles = angles;
	}

	public virtual void Update()
	{
		Vector3 pos;
		pos = transform.position;
		pos.z = transform.position.z + 0.2f;
		transform.position = pos;
	}

	public virtual void Main()
	{
	}
}
