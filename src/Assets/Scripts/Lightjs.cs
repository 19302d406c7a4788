/*
 * Each frame, moves this light to the Player object's X and Z and pulses its intensity between 7
 * and 8. PingPong with length 1 goes 0 to 1 and back over two seconds.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Lightjs : MonoBehaviour
{
	public Lightjs()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		GameObject obj = GameObject.Find("Player");
		float intensity;
		Vector3 position = transform.position;
		position.x = obj.transform.position.x;
		transform.position = position;
		position = transform.position;
		position.z = obj.transform.position.z;
		transform.position = position;
		intensity = Mathf.PingPong(Time.time, 1) / 1;
		light.intensity = Mathf.Lerp(7, 8, intensity);
	}
	
	public virtual void Main()
	{
	}
}
