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
		GameObject gameObject = obj;
		float num = gameObject.transform.position.x;
		Vector3 position = transform.position;
		float x;
		position.x = x = num;
		Vector3 vector;
		transform.position = vector = position;
		num = gameObject.transform.position.z;
		position = transform.position;
		float z;
		position.z = z = num;
		transform.position = vector = position;
		intensity = Mathf.PingPong(Time.time, 1) / 1;
		light.intensity = Mathf.Lerp(7, 8, intensity);
	}
	
	public virtual void Main()
	{
	}
}
