/*
 * Animates a grid tile and judges clicks on it. A coroutine pulses and rocks the tile every 0.1 s
 * while the game is unpaused. Clicking a tile flagged isodd plays the win sound and adds money;
 * clicking any other tile plays the lose sound. Either way a speech image shows for 2 s and the
 * grid is rebuilt.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Tilejs : MonoBehaviour
{
	public int mode;
	public int isodd;
	public GameObject SpeechText;

	public virtual void Start()
	{
		StartCoroutine(Animate());
	}

	public virtual IEnumerator Animate()
	{
		int modecount;
		Vector3 scale;
		modecount = 0;
		for (;;)
		{
			yield return new WaitForSeconds(0.1f);
			if (GS.GamePaused == 0)
			{
				modecount++;
				// Ten-tick cycle: ticks 1 to 5 shrink x and z by 0.01 and turn one way, and ticks
				// 6 to 10 undo it. Scale returns to its start each cycle.
				if (modecount < 6)
				{
					scale = transform.localScale;
					scale.x = transform.localScale.x - 0.01f;
					transform.localScale = scale;
					scale = transform.localScale;
					scale.z = transform.localScale.z - 0.01f;
					transform.localScale = scale;
					transform.RotateAroundLocal(Vector3.up, 0.05f);
				}
				else
				{
					scale = transform.localScale;
					scale.x = transform.localScale.x + 0.01f;
					transform.localScale = scale;
					scale = transform.localScale;
					scale.z = transform.localScale.z + 0.01f;
					transform.localScale = scale;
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

	public virtual void OnMouseDown()
	{
		// Clicks are ignored while paused, for example while the Escape menu is open.
		if (GS.GamePaused == 1)
		{
			return;
		}
		string Speech = null;
		TileControllerjs TControl = (TileControllerjs)GameObject.Find("TileController").GetComponent(typeof(TileControllerjs));
		if (isodd == 0)
		{
			Speech = "speech3/text2";
			TControl.PlayLose();
		}
		else
		{
			Speech = "speech2/text2";
			TControl.PlayWin();
			GS.PlayerMoney++;
		}
		GameObject SText = null;
		SText = (GameObject)UnityEngine.Object.Instantiate(SpeechText, transform.position, Quaternion.identity);
		Vector3 angles;
		Vector3 scale;
		angles = SText.transform.eulerAngles;
		angles.y = 180;
		SText.transform.eulerAngles = angles;
		Texture2D SPImg = (Texture2D)Resources.Load(Speech, typeof(Texture2D));
		SText.renderer.material.mainTexture = SPImg;
		// The longer image side gets scale 1.2 and the other side is scaled to match. For example,
		// a 200 by 100 image gives x 1.2 and z 0.6.
		if (SPImg.width > SPImg.height)
		{
			scale = SText.transform.localScale;
			scale.x = 1.2f;
			SText.transform.localScale = scale;
			scale = SText.transform.localScale;
			scale.z = 1.2f * SPImg.height / SPImg.width;
			SText.transform.localScale = scale;
		}
		else
		{
			scale = SText.transform.localScale;
			scale.z = 1.2f;
			SText.transform.localScale = scale;
			scale = SText.transform.localScale;
			scale.x = 1.2f * SPImg.width / SPImg.height;
			SText.transform.localScale = scale;
		}
		UnityEngine.Object.Destroy(SText, 2f);
		// Rebuilding destroys every tile, this one included, so each click ends the round.
		TControl.RestartGame();
	}

	public virtual void Main()
	{
	}
}
