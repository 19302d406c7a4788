/*
 * Shows a splash for about 1.5 seconds, then fades it and loads the GameSplash scene. count is
 * shared by both loops: it reaches 15 in the wait, then 30 in the fade. That gives 15 fade steps
 * of 0.05 alpha, so an alpha that starts at 1 ends at 0.25.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DralaTraSplashjs : MonoBehaviour
{
	public DralaTraSplashjs()
	{
	}
	
	public virtual void Start()
	{
		StartCoroutine(SplashMe());
	}
	
	public virtual IEnumerator SplashMe()
	{
		int count = 0;
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			count++;
			if (count == 15)
			{
				break;
			}
		}
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			Color color = renderer.material.color;
			color.a = color.a - 0.05f;
			renderer.material.color = color;
			count++;
			if (count == 30)
			{
				break;
			}
		}
		Application.LoadLevel("GameSplash");
	}
	
	public virtual void Main()
	{
	}
}
