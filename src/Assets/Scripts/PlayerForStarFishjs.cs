/*
 * Drives the player in a timed level. Each frame it turns the player toward the mouse, fires
 * missiles on right click, opens the pause menu on Escape and moves forward unless stumbling.
 * Start launches four endless coroutines: animation frames, a one-second countdown that ends the
 * level, a bomb spawner and a star spawner. They share state through static GS fields, mainly
 * GamePaused, which every loop checks before acting. Trigger hits are routed by tag to handlers
 * that knock the player back or add money.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class PlayerForStarFishjs : MonoBehaviour
{
	public int CurrentScreen;
	public Camera PlayerCamera;
	public Vector3 TargetPosition;
	public int TargetReached;
	public bool stopDead;
	/// <summary>
	/// Count of Animate ticks (0.15 s each) left in which the player can't move; an enemy hit sets
	/// it to 4, about 0.6 s.
	/// </summary>
	public int PlayerStumble;
	public float SpeedMultiplier;
	public GameObject SpeechText;
	public GameObject TimeOverMsg;
	public GameObject EnemyDecal;
	public GameObject BoosterTrail;
	public GameObject Missile;
	public GameObject SndPlayer;
	public GameObject Star;
	public SoundPlayerjs SndPlayerjs;
	public GameObject MoneyFading;
	public int ScaleCounter;
	public int texno = 1;
	public int inc = 1;
	public int AcceleratorMoveSpeed;
	public int AcceleratorRotateSpeed;
	public AudioSource sndNoStart;
	public AudioSource sndEnemyHit;
	public AudioSource sndDryFire;
	public AudioSource sndShoot;
	public AudioSource sndBrake;
	public AudioSource sndStartEngine;
	public AudioSource sndBooster;
	/// <summary>
	/// Extra speed added to SpeedMultiplier in MovePlayer; it is set to 15 and loses 0.5 per moving
	/// frame.
	/// </summary>
	public float EngineBooster;
	public int UseEngineBooster;
	public GameObject Cursor;
	public int NoStartSound;
	public int BrakeSoundTime;
	public int StartEngineSoundTime;
	public int FullSpeedTimeCount;
	public int ShootTimeCount;
	public GameObject Bomb;
	public GameObject TrackBomb;
	
	/// <summary>
	/// GameObject.Find returns null when no object has the name, so each named object must exist in
	/// the scene or a later call on the result fails.
	/// </summary>
	public virtual void  Start (){
		
		GS.TimeMax = 30;
		GS.TimeCurrent = GS.TimeMax;
		GS.DemoTime = 0;
		Screen.showCursor = false;
		Cursor = GameObject.Find("Cursor");
		PlayerCamera = Camera.main;
		GS.SpeedMultiplier = 1;
		
		MoneyGUIjs a = ((MoneyGUIjs)GameObject.Find("MoneyGUI").GetComponent("MoneyGUIjs")   );
		a.ScreenValue = GS.PlayerMoney;
		sndBrake = ((AudioSource)GameObject.Find("Brake").GetComponent(typeof(AudioSource)));
		sndStartEngine = ((AudioSource)GameObject.Find("StartEngine").GetComponent(typeof(AudioSource)));
		sndNoStart = ((AudioSource)GameObject.Find("NoStart").GetComponent(typeof(AudioSource)));
		sndBooster = ((AudioSource)GameObject.Find("Booster").GetComponent(typeof(AudioSource)));
		sndEnemyHit = ((AudioSource)GameObject.Find("EnemyHit").GetComponent(typeof(AudioSource)));
		sndShoot = ((AudioSource)GameObject.Find("Shoot").GetComponent(typeof(AudioSource)));
		sndDryFire = ((AudioSource)GameObject.Find("DryFire").GetComponent(typeof(AudioSource)));
		SndPlayer = GameObject.Find("SoundPlayer");
		SndPlayerjs = ((SoundPlayerjs)GameObject.Find("SoundPlayer").GetComponent(typeof(SoundPlayerjs)));
		NoStartSound = 0;
		BrakeSoundTime = 0;
		audio.Play();
		StartCoroutine(Animate());
		StartCoroutine(RunTimer());
		StartCoroutine(CreateBombs());
		StartCoroutine(CreateStars());
		GS.LevelSetup = 1;
		EngineBooster = 0;
		UseEngineBooster = 0;
	}
	
	public virtual void  Update (){
		
		Ray ray = PlayerCamera.ScreenPointToRay(Input.mousePosition);
		// GetPoint(0) is the ray origin, the point under the mouse on the camera's near plane; its
		// height is replaced with the player's so the look rotation below stays level.
		Vector3 cursorPos = ray.GetPoint(0);
		cursorPos.y = transform.position.y;
		Vector3 cursorPosActual = cursorPos;
		cursorPosActual.y = 6.2f;
		// Player Cursor
		Cursor.transform.position = cursorPosActual;
		// The cursor is moved before this check, so it keeps following the mouse while the pause
		// menu is shown.
		if (GS.GamePaused==1)return;
		Quaternion cursrot = Quaternion.LookRotation(cursorPos - transform.position);
		// Slerp by rate times deltaTime covers part of the remaining angle each frame, so the turn
		// eases toward the cursor.
		transform.rotation = Quaternion.Slerp(transform.rotation, cursrot, GS.PlayerRotateSpeed * Time.deltaTime);
		
		if (Input.GetMouseButtonDown(1))
		{
			sndShoot.Play();
			GameObject tmpmissile = ((GameObject)Instantiate(Missile, transform.position, transform.rotation));
			Destroy(tmpmissile, 2.5f);
		}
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
		BrakeSoundTime = 0;
		// The no-start sound plays once per stumble; RunTimer clears NoStartSound within a second,
		// so a later stumble plays it again.
		if (PlayerStumble > 0)
		{
			if (NoStartSound == 0)
			{
				sndNoStart.Play();
				NoStartSound = 1;
			}
		}
		else
		{
			// Speed ramp: a zero or negative multiplier restarts at 0.8 and gains 0.2 per frame,
			// reaching the 1.8 cap after five frames (1.0, 1.2, 1.4, 1.6, 1.8); the clamp catches
			// float overshoot.
			if (!(SpeedMultiplier > 0))
			{
				SpeedMultiplier = 0.8f;
			}
			if (!(SpeedMultiplier >= 1.8f))
			{
				SpeedMultiplier += 0.2f;
			}
			if (!(SpeedMultiplier <= 1.8f))
			{
				SpeedMultiplier = 1.8f;
			}
			// Engine volume follows speed: 1.8 gives 0.8, 0.9 gives 0.4.
			audio.volume = SpeedMultiplier / 1.8f * 0.8f;
			sndStartEngine.volume = 0;
			
			// Cursor turn speed runs from 5 toward 10, which it reaches at multiplier 1.8.
			GS.CursorRotateSpeed = 5 + SpeedMultiplier * 5 / 1.8f;
			// RunTimer counts UseEngineBooster down once a second, so while moving, a new boost of
			// 15 starts about every second.
			if (UseEngineBooster == 0)
			{
				UseEngineBooster = 1;
				EngineBooster = 15;
				sndBooster.Play();
			}
			MovePlayer();
		}
	}
	
	public virtual void  MovePlayer (){
		
		// Distance is PlayerMoveSpeed × (SpeedMultiplier + EngineBooster) × deltaTime; the boost
		// decays per frame, not per second, so it lasts 30 frames.
		transform.Translate(Vector3.forward * GS.PlayerMoveSpeed * (SpeedMultiplier + EngineBooster) * Time.deltaTime);
		if (!(EngineBooster <= 0))
		{
			EngineBooster-=0.5f;
			// Starting at 15 and stepping by 0.5 keeps EngineBooster an exact multiple of 0.5, so
			// this test passes on every decrement and each boosted frame leaves a one-second
			// trail.
			if (EngineBooster%0.5f==0)
			{
				GameObject x = ((GameObject)Instantiate(BoosterTrail, transform.position, Quaternion.identity));
				Destroy(x, 1);
			}
		}
		if (!(EngineBooster >= 0))
		{
			EngineBooster = 0;
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider myTrigger  ){
		
		GameObject obj = myTrigger.gameObject;
		// The empty "bomb" section falls through to "trackbomb", so both tags reach
		// PlayerHitsEnemy; other tags are ignored.
		switch (obj.tag)
		{
			case "bomb" :
				
			case "trackbomb" :
				
				PlayerHitsEnemy(obj);
				break;
			case "star" :
				
				PlayerHitsStar(obj);
				break;
			default :
				
				break;
		}
	}
	
	public virtual void  PlayerHitsEnemy ( GameObject obj  ){
		
		sndEnemyHit.Play();
		// Destroy takes effect at the end of the frame, so obj's position can still be read below.
		Destroy(obj);
		Vector3 pos;
		pos = new Vector3();
		pos.x = obj.transform.position.x;
		pos.z = obj.transform.position.z;
		pos.y = 2;
		GameObject enemydecal = ((GameObject)Instantiate(EnemyDecal, pos, Quaternion.identity   ));
		Destroy(enemydecal, 2);
		TargetPosition = transform.position;
		// Knocks the player 2 units backward along its own facing.
		transform.Translate(Vector3.back * 2);
		PlayerStumble = 4;
	}
	
	public virtual void  PlayerHitsStar ( GameObject obj  ){
		
		SndPlayerjs.PlayCoin1();
		Destroy(obj);
		GameObject tmp = null;
		Vector3 pos;
		pos = new Vector3();
		pos.x = obj.transform.position.x;
		pos.z = obj.transform.position.z;
		pos.y = 3;
		tmp = ((GameObject)Instantiate(MoneyFading, pos, Quaternion.identity   ));
		// The popup's longer side is set to 0.25 and the other follows the aspect ratio; a 64×32
		// texture gives x 0.25, z 0.125.
		Texture2D t = ((Texture2D)Resources.Load("Numbers/1", typeof(Texture2D)));
		tmp.renderer.material.mainTexture = t;
		if (t.width > t.height)
		{
			Vector3 scale = tmp.transform.localScale;
			scale.x = 0.25f;
			tmp.transform.localScale = scale;
			scale = tmp.transform.localScale;
			scale.z = 0.25f * t.height / t.width;
			tmp.transform.localScale = scale;
		}
		else
		{
			Vector3 scale = tmp.transform.localScale;
			scale.z = 0.25f;
			tmp.transform.localScale = scale;
			scale = tmp.transform.localScale;
			scale.x = 0.25f * t.width / t.height;
			tmp.transform.localScale = scale;
		}
		Destroy(tmp, 2f);
		GS.PlayerMoney++;
	}
	
	public virtual IEnumerator  Animate (){
		while (true)
		{
			yield return new WaitForSeconds(0.15f);;
			if (GS.GamePaused==0)
			{
				if (PlayerStumble > 0)
				{
					PlayerStumble--;
				}
				// texno starts at 1 and is reset to 0 after frame 4 loads, so with inc 1 the
				// textures cycle 2, 3, 4, 1, 2…
				texno += inc;
				string texnostr=null;
				texnostr = texno.ToString();
				renderer.material.mainTexture = ((Texture2D)Resources.Load("Cabby/Cabby" + texnostr, typeof(Texture2D)));
				if (texno == 4)
				{
					texno = 0;
				}
			}
		}
		
	}
	
	public virtual IEnumerator  RunTimer (){
		while (true)
		{
			yield return new WaitForSeconds(1);
			if (GS.GamePaused==0)
			{
				GS.DemoTime++;
				GS.TimeCurrent -= 1;
				if (NoStartSound > 0)
				{
					NoStartSound--;
				}
				if (UseEngineBooster > 0)
				{
					UseEngineBooster--;
				}
				if (ShootTimeCount > 0)
				{
					ShootTimeCount--;
				}
				// At zero the game pauses, so the other loops go idle. The time-over message shows
				// for 5 s, and "LevelWon" loads after a 5-second wait.
				if (!(GS.TimeCurrent > 0))
				{
					GS.GamePaused = 1;
					GS.UpdateDemoTime();
					GameObject TA = ((GameObject)Instantiate(TimeOverMsg, transform.position, Quaternion.identity));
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
	
	public virtual IEnumerator  CreateBombs (){
		while (true)
		{
			yield return new WaitForSeconds(4);
			if (GS.GamePaused==0)
			{
				// Range(1, 100) on ints excludes 100, so 49 of its 99 values are even. Each of the
				// two spawns below thus happens with chance 49/99 every 4 s.
				if (UnityEngine.Random.Range(1, 100) % 2 == 0)
				{
					Vector3 loc;
					loc = new Vector3();
					loc.x = UnityEngine.Random.Range(-25, 25);
					// Range(1, 3) yields 1 or 2, so a bomb appears at z −18 or z 2 with equal
					// chance; x is an integer from −25 to 24.
					if (UnityEngine.Random.Range(1, 3) == 1)
					{
						loc.z = -18;
					}
					else
					{
						loc.z = 2;
					}
					loc.y = 3;
					GameObject C = ((GameObject)Instantiate(Bomb, loc, Quaternion.identity));
					// The integer overload gives a lifetime of 5 to 14 seconds.
					Destroy(C, UnityEngine.Random.Range(5, 15));
				}
				if (UnityEngine.Random.Range(1, 100) % 2 == 0)
				{
					Vector3 loc1;
					loc1 = new Vector3();
					loc1.x = UnityEngine.Random.Range(-25, 25);
					if (UnityEngine.Random.Range(1, 3) == 1)
					{
						loc1.z = -18;
					}
					else
					{
						loc1.z = 2;
					}
					loc1.y = 3;
					GameObject C1 = ((GameObject)Instantiate(TrackBomb, loc1, Quaternion.identity));
					Destroy(C1, UnityEngine.Random.Range(5, 15));
				}
			}
		}
		
	}
	
	public virtual IEnumerator  CreateStars (){
		while (true)
		{
			yield return new WaitForSeconds(1);
			if (GS.GamePaused==0)
			{
				Vector3 loc2;
				loc2 = new Vector3();
				loc2.x = UnityEngine.Random.Range(-25, 25);
				// The integer overloads place stars at x −25 to 24 and z −18 to 1; lifetime uses
				// the float overload, between 1 and 2 seconds.
				loc2.z = UnityEngine.Random.Range(-18, 2);
				loc2.y = 2;
				GameObject C2 = ((GameObject)Instantiate(Star, loc2, Quaternion.identity));
				Destroy(C2, UnityEngine.Random.Range(1f, 2f));
			}
		}
		
	}
	
	public virtual void  Main (){
	}
}
