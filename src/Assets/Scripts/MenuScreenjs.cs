/*
 * Slides the menu panel in along z when it starts. The first time the pointer is over it, every
 * object tagged "button" is reset to its normal texture and its hover flag is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MenuScreenjs : MonoBehaviour
{
	public int MouseOverMe;
	
	public MenuScreenjs()
	{
	}
	
	public virtual void Start()
	{
		Vector3 position = transform.position;
		position.z = 32;
		transform.position = position;
		StartCoroutine(Animate());
	}
	
	public virtual IEnumerator Animate()
	{
		// Starts at z 32 and moves -3 every 0.02 s for 10 steps, reaching z 2. It then snaps to
		// -5.309364.
		int framecount = 0;
		while (true)
		{
			yield return new WaitForSeconds(0.02f);
			Vector3 position = transform.position;
			position.z = position.z - 3;
			transform.position = position;
			framecount++;
			if (framecount == 10)
			{
				break;
			}
		}
		Vector3 position2 = transform.position;
		position2.z = -5.309364f;
		transform.position = position2;
	}
	
	public virtual void OnMouseOver()
	{
        // The reset runs only while MouseOverMe is 0, and this method sets it to 1, so repeated
        // hover frames skip the work.
        if (MouseOverMe == 0)
		{
			Buttonjs buttonjs = null;
			GameObject[] buttons = GameObject.FindGameObjectsWithTag("button");
			int i = 0;
			for (int l = buttons.Length; i < l; i++)
			{
				buttonjs = (Buttonjs)buttons[i].GetComponent("Buttonjs");
				// Loads "Buttons/" + BtnName + "1". A button named Play gets "Buttons/Play1".
				buttons[i].renderer.material.mainTexture = (Texture2D)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Buttons/", buttonjs.BtnName), "1"), typeof(Texture2D));
				buttonjs.MouseOverMe = 0;
			}
			// In scene index 2 the Hint text is also cleared.
			if (Application.loadedLevel == 2)
			{
				((TextMesh)GameObject.Find("Hint").GetComponent(typeof(TextMesh))).text = string.Empty;
			}
		}
		MouseOverMe = 1;
	}
	
	public virtual void Main()
	{
	}
}
