/*
 * A memory-game tile. While the game is unpaused it idles with a breathing scale and a wobble. A
 * click reveals its Fish picture and pairs it with the first pick held in Tile1 on the
 * MemController's MemoryControllerjs. A match pays a coin and removes both tiles, and a mismatch
 * turns both face down again. GamePaused serves as a lock for the whole comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MemTilejs : MonoBehaviour
{
	public int mode;
	
	/// <summary>
	/// The picture number given by the controller. Two tiles with equal id form a pair, and the
	/// face texture is "CustomerRnd/Fish" + id.
	/// </summary>
	public int id;
	
	public GameObject SpeechText;
	
	public MemTilejs()
	{
	}
	
	public virtual void Start()
	{
		StartCoroutine(Animate());
	}
	
	public virtual IEnumerator Animate()
	{
		// Ticks every 0.1 s. Ticks 1-5 shrink x and z by 0.01 and rotate one way, and ticks 6-10
		// undo both. The scale is therefore back where it started after every ten ticks.
		int modecount = 0;
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			if (GS.GamePaused == 0)
			{
				modecount++;
				if (modecount < 6)
				{
					Vector3 localScale = transform.localScale;
					localScale.x = localScale.x - 0.01f;
					transform.localScale = localScale;
					Vector3 localScale2 = transform.localScale;
					localScale2.z = localScale2.z - 0.01f;
					transform.localScale = localScale2;
					transform.RotateAroundLocal(Vector3.up, 0.05f);
				}
				else
				{
					Vector3 localScale = transform.localScale;
					localScale.x = localScale.x + 0.01f;
					transform.localScale = localScale;
					Vector3 localScale2 = transform.localScale;
					localScale2.z = localScale2.z + 0.01f;
					transform.localScale = localScale2;
					transform.RotateAroundLocal(Vector3.down, 0.05f);
				}
				if (modecount == 10)
				{
					modecount = 0;
				}
				if (mode == 0)
				{
					mode = 1;
				}
				else
				{
					mode = 0;
				}
			}
		}
	}
	
	public virtual IEnumerator OnMouseDown()
	{
		// Clicks made while paused, or while another comparison is showing, are ignored.
		if (GS.GamePaused == 1)
		{
			yield break;
		}
		GS.GamePaused = 1;
		string img = null;
		int matched = 0;
		MemoryControllerjs tjs = (MemoryControllerjs)GameObject.Find("MemController").GetComponent(typeof(MemoryControllerjs));
		MemTilejs tile1js = null;
		renderer.material.mainTexture = (Texture2D)Resources.Load(RuntimeServices.op_Addition("CustomerRnd/Fish", id.ToString()), typeof(Texture2D));
		// On a first pick, or a click on the same tile again, the tile is only recorded and the
		// lock released. Its picture stays revealed.
		if (tjs.Tile1 == null || tjs.Tile1 == gameObject)
		{
			tjs.Tile1 = gameObject;
			GS.GamePaused = 0;
			yield break;
		}
		tile1js = (MemTilejs)tjs.Tile1.GetComponent(typeof(MemTilejs));
		if (tile1js.id == id)
		{
			img = "speech2/text2";
			tjs.PlayWin();
			GS.PlayerMoney++;
			matched = 1;
		}
		else
		{
			img = "speech3/text2";
			tjs.PlayLose();
		}
		// The wait keeps the second picture visible before the feedback bubble appears.
		yield return new WaitForSeconds(0.5f);
		GameObject speechtextnow = (GameObject)Instantiate(SpeechText, transform.position, Quaternion.identity);
		Vector3 eulerAngles = speechtextnow.transform.eulerAngles;
		eulerAngles.y = 180;
		speechtextnow.transform.eulerAngles = eulerAngles;
		Texture2D speechimg = (Texture2D)Resources.Load(img, typeof(Texture2D));
		speechtextnow.renderer.material.mainTexture = speechimg;
		// The bubble's longer side is set to 1.2 and the other side follows the image's aspect
		// ratio. A 200x100 image gives x 1.2 and z 0.6.
		if (speechimg.width > speechimg.height)
		{
			Vector3 localScale = speechtextnow.transform.localScale;
			localScale.x = 1.2f;
			speechtextnow.transform.localScale = localScale;
			Vector3 localScale2 = speechtextnow.transform.localScale;
			localScale2.z = 1.2f * speechimg.height / speechimg.width;
			speechtextnow.transform.localScale = localScale2;
		}
		else
		{
			Vector3 localScale3 = speechtextnow.transform.localScale;
			localScale3.z = 1.2f;
			speechtextnow.transform.localScale = localScale3;
			Vector3 localScale4 = speechtextnow.transform.localScale;
			localScale4.x = 1.2f * speechimg.width / speechimg.height;
			speechtextnow.transform.localScale = localScale4;
		}
		Destroy(speechtextnow, 2);
		// A mismatch restores the Fish0 back texture on both tiles and clears the pending pick. A
		// match destroys both tiles.
		if (matched == 0)
		{
			tjs.Tile1.renderer.material.mainTexture = (Texture2D)Resources.Load("CustomerRnd/Fish0", typeof(Texture2D));
			renderer.material.mainTexture = (Texture2D)Resources.Load("CustomerRnd/Fish0", typeof(Texture2D));
			tjs.Tile1 = null;
		}
		else
		{
			Destroy(tjs.Tile1);
			Destroy(gameObject);
		}
		// Releases the lock only after the outcome has been applied, so no third tile can join a
		// pair in progress.
		GS.GamePaused = 0;
	}
	
	public virtual void Main()
	{
	}
}
