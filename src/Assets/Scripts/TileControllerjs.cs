/*
 * Runs an odd-one-out round with two 4 by 4 grids of tiles. Each tile pairs with one in the other
 * grid, and pairs share a texture except one random pair. RestartGame is called after a click in
 * Tilejs or when the round countdown CurrentTime hits zero; it destroys every tile and builds a
 * new grid. The session clock GS.TimeCurrent starts at 90 and runs alongside the round countdown.
 * When it ends, the game moves to the LevelWon scene. GS.GamePaused, set by Escape, freezes both
 * clocks.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TileControllerjs : MonoBehaviour
{
	public GameObject Tile;
	public TextMesh Timer;
	public int CurrentTime;
	public GameObject TimeOverMsg;
	public AudioClip SndWin;
	public AudioClip SndLose;

	public virtual void Start()
	{
		GS.DemoTime = 0;
		Timer = (TextMesh)GameObject.Find("Timer").GetComponent(typeof(TextMesh));
		StartCoroutine_Auto(CreateTiles());
		GS.TimeMax = 90;
		GS.TimeCurrent = 90;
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
		int index;
		index = 0;
		GameObject[] tiles = GameObject.FindGameObjectsWithTag("tile");
		for (int count = tiles.Length; index < count; index++)
		{
			audio.Play();
			UnityEngine.Object.Destroy(tiles[index]);
		}
		StartCoroutine_Auto(CreateTiles());
	}

	public virtual IEnumerator CreateTiles()
	{
		int i;
		int j;
		Vector3 p = default(Vector3);
		Vector3 q = default(Vector3);
		float left = -24;
		float top = 4;
		float TileSize = 6;
		p.z = top;
		p.y = 2;
		// Range(1, 5) gives 1 to 4, matching the loop counters, so exactly one of the 16 pairs is
		// odd.
		int oddi = UnityEngine.Random.Range(1, 5);
		int oddj = UnityEngine.Random.Range(1, 5);
		Tilejs Tjs = null;
		for (i = 1; i < 5; i++)
		{
			p.x = left;
			for (j = 1; j < 5; j++)
			{
				yield return new WaitForSeconds(0.05f);
				audio.Play();
				int id = UnityEngine.Random.Range(1, 50);
				GameObject TL = (GameObject)UnityEngine.Object.Instantiate(Tile, p, Quaternion.identity);
				Tjs = (Tilejs)TL.GetComponent(typeof(Tilejs));
				if (i == oddi)
				{
					if (j == oddj)
					{
						Tjs.isodd = 1;
					}
				}
				TL.renderer.material.mainTexture = (Texture2D)Resources.Load("CustomerRnd/Fish" + id.ToString(), typeof(Texture2D));
				// The partner sits 5 + 4 × 6 = 29 units to the right. For example, left x -24
				// gives 5, so the right grid's columns are at 5, 11, 17 and 23.
				q.x = p.x + 5 + TileSize * 4;
				q.z = p.z;
				q.y = p.y;
				TL = (GameObject)UnityEngine.Object.Instantiate(Tile, q, Quaternion.identity);
				int nextid = id;
				if (i == oddi)
				{
					if (j == oddj)
					{
						// Redraws until the texture differs, so the odd pair is always visibly
						// mismatched.
						while (nextid == id)
						{
							nextid = UnityEngine.Random.Range(1, 50);
						}
					}
				}
				TL.renderer.material.mainTexture = (Texture2D)Resources.Load("CustomerRnd/Fish" + nextid.ToString(), typeof(Texture2D));
				p.x = p.x + TileSize;
				p.y = 2;
				// Both tiles of the odd pair get isodd, so clicking either one wins.
				Tjs = (Tilejs)TL.GetComponent(typeof(Tilejs));
				if (i == oddi)
				{
					if (j == oddj)
					{
						Tjs.isodd = 1;
					}
				}
			}
			p.z = p.z - TileSize;
		}
		// The round time is set only after all 32 tiles appear, about 0.8 s later. It is 6 seconds
		// plus the current level.
		CurrentTime = 6 + GS.CurrentLevel;
		Timer.text = CurrentTime.ToString();
	}

	public virtual IEnumerator RunTimer()
	{
		for (;;)
		{
			yield return new WaitForSeconds(1f);
			if (GS.GamePaused == 0)
			{
				GS.DemoTime++;
				CurrentTime--;
				GS.TimeCurrent -= 1;
				Timer.text = CurrentTime.ToString();
				// A timed-out round counts as a loss and deals a new grid; the session clock keeps
				// running.
				if (CurrentTime == 0)
				{
					PlayLose();
					RestartGame();
				}
				// When the session ends, the game pauses, shows TimeOverMsg for 5 s, waits those 5
				// s, then loads LevelWon.
				if (!(GS.TimeCurrent > 0))
				{
					GS.GamePaused = 1;
					GS.UpdateDemoTime();
					GameObject TA = (GameObject)UnityEngine.Object.Instantiate(TimeOverMsg, transform.position, Quaternion.identity);
					UnityEngine.Object.Destroy(TA, 5f);
					int waitcount = 0;
					while (waitcount < 5)
					{
						yield return new WaitForSeconds(1f);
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
