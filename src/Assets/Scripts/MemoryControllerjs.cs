/*
 * Runs the memory game. It deals a 5 by 6 grid of face-down tiles in 15 pairs and counts down a
 * limit set by the difficulty. It holds the first picked tile in Tile1 for MemTilejs and plays its
 * result sounds. Escape sets GamePaused, which stops both the timer and tile clicks, and shows the
 * menu objects. When time runs out it shows TimeOverMsg and loads LevelWon five seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MemoryControllerjs : MonoBehaviour
{
	public GameObject Tile;
	
	public GameObject TimeOverMsg;
	
	public AudioClip SndWin;
	
	public AudioClip SndLose;
	
	/// <summary>
	/// The pending first pick, written and cleared by MemTilejs. Null means no pick is waiting.
	/// </summary>
	public GameObject Tile1;
	
	public GameObject Tile2;
	
	public MemoryControllerjs()
	{
	}
	
	public virtual void Start()
	{
		StartCoroutine_Auto(CreateTiles());
		GS.DemoTime = 0;
		// For example, difficulty 2 gives 60 + 40 = 100 seconds.
		GS.TimeMax = 60 + GS.DifficultyLevel * 20;
		GS.TimeCurrent = GS.TimeMax;
		MoneyGUIjs moneyGUIjs = (MoneyGUIjs)GameObject.Find("MoneyGUI").GetComponent("MoneyGUIjs");
		// The money display starts from the player's current money.
		moneyGUIjs.ScreenValue = GS.PlayerMoney;
		StartCoroutine(RunTimer());
	}
	
	public virtual void PlayWin()
	{
		audio.PlayOneShot(SndWin);
	}
	
	public virtual void PlayLose()
	{
		audio.PlayOneShot(SndLose);
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GS.GamePaused = 1;
			GameObject.Find("MenuScreen").renderer.enabled = true;
			GameObject.Find("btnPlay").renderer.enabled = true;
			GameObject.Find("btnQuit").renderer.enabled = true;
			GameObject.Find("MenuScreen").collider.enabled = true;
			GameObject.Find("btnPlay").collider.enabled = true;
			GameObject.Find("btnQuit").collider.enabled = true;
			GameObject.Find("TipBox").renderer.enabled = true;
		}
	}
	
	public virtual void RestartGame()
	{
		// Every tile tagged memtile is destroyed, with one sound per tile, before a new grid is
		// dealt.
		GameObject[] tiles = GameObject.FindGameObjectsWithTag("memtile");
		int i = 0;
		for (int l = tiles.Length; i < l; i++)
		{
			audio.Play();
			Destroy(tiles[i]);
		}
		StartCoroutine_Auto(CreateTiles());
	}
	
	public virtual IEnumerator CreateTiles()
	{
		// tiles[1..15] receive 15 distinct picture numbers from 1..49, and index 0 is never used.
		// tileused counts how many times each index has been dealt.
		int[] tiles = null;
		int[] tileused = null;
		tiles = new int[16];
		tileused = new int[16];
		int i;
		int j;
		Vector3 p = default(Vector3);
		float left = -18;
		float top = 10;
		float tileSize = 7;
		p.z = top;
		p.y = 2;
		MemTilejs tjs = null;
		i = 1;
		while (i < 16)
		{
			int found = 0;
			while (found == 0)
			{
				tiles[i] = UnityEngine.Random.Range(1, 50);
				found = 1;
				j = 1;
				while (j < i)
				{
					if (tiles[i] == tiles[j])
					{
						found = 0;
						break;
					}
					j++;
				}
				tileused[i] = 0;
			}
			i++;
		}
		i = 1;
		// The grid is 5 rows by 6 columns, 30 tiles in all, spaced 7 units apart. It starts at x
		// -18, z 10 and each row steps toward lower z.
		while (i < 6)
		{
			p.x = left;
			j = 1;
			while (j < 7)
			{
				// The 0.05 s pause with a sound for each tile makes the deal visible.
				yield return new WaitForSeconds(0.05f);
				audio.Play();
				int id = UnityEngine.Random.Range(1, 16);
				// Range(1, 16) yields 1..15, and each index may be dealt at most twice. That gives
				// exactly 15 pairs across the 30 slots, and a free index always remains until the
				// last tile.
				while (tileused[id] == 2)
				{
					id = UnityEngine.Random.Range(1, 16);
				}
				tileused[id]++;
				id = tiles[id];
				GameObject TL = (GameObject)Instantiate(Tile, p, Quaternion.identity);
				tjs = (MemTilejs)TL.GetComponent(typeof(MemTilejs));
				TL.renderer.material.mainTexture = (Texture2D)Resources.Load("CustomerRnd/Fish0", typeof(Texture2D));
				tjs.id = id;
				p.x = p.x + tileSize;
				j++;
			}
			p.z = p.z - tileSize;
			i++;
		}
	}

	public virtual IEnumerator RunTimer()
	{
		for (;;)
		{
			yield return new WaitForSeconds(1);
			// While paused, neither the countdown nor DemoTime advances.
			if (GS.GamePaused == 0)
			{
				GS.DemoTime++;
				GS.TimeCurrent--;
				// The pause set here also blocks tile clicks during the five-second wait before
				// LevelWon loads.
				if (GS.TimeCurrent <= 0)
				{
					GS.GamePaused = 1;
					GS.UpdateDemoTime();
					GameObject TA = (GameObject)Instantiate(TimeOverMsg, transform.position, Quaternion.identity);
					Destroy(TA, 5);
					int waitcount = 0;
					while (waitcount < 5)
					{
						yield return new WaitForSeconds(1);
						waitcount++;
					}
					Application.LoadLevel("LevelWon");
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
