/*
 * Drives the player's vehicle in a level. It steers toward the mouse, moves and brakes from mouse
 * and key input, spends fuel and repair values held in GS, and handles trigger contacts with
 * customers, drop-off points, pickups, power-ups and hazards. Start wires up scene objects and
 * sounds, seeds the first customers, and then launches four endless coroutines for animation
 * frames, the one-second game clock, customer spawning and pickup spawning; each of them skips its
 * work while GS.GamePaused is 1. A customer is carried by TakeCustomerIn, which fills a seat slot
 * and reserves a building, and is released by PlayerHitsCustDest through the seat and building ids
 * stored on the spawned drop-off. A level ends through TargetCustomersChanged or RunTimer, which
 * load the won, bonus, next or lost scene.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Playerjs : MonoBehaviour{
	public int CurrentScreen;
	public Camera PlayerCamera;
	public Vector3 TargetPosition;
	public GameObject Tracker;
	public int TargetReached;
	public bool stopDead;
	/// <summary>
	/// Counts down by one every 0.15 s in Animate. While it is above zero, pressing the left button
	/// alone does not drive. It is set to 1 after a customer boards and to 4 after a bump, which
	/// gives about 0.15 s or 0.6 s of lockout.
	/// </summary>
	public int PlayerStumble;
	/// <summary>
	/// Throttle factor used by MovePlayer. Update keeps it between 0 and 1.8, and the Space branch
	/// never lets it drop below 0.6.
	/// </summary>
	public float SpeedMultiplier;
	public GameObject Customer;
	public GameObject CustomerFading;
	public GameObject Sparkle;
	public GameObject CustomerDest;
	public GameObject FuelPickup;
	public GameObject RepairPickup;
	public GameObject MoneyFading;
	public GameObject NoMoneyFading;
	public GameObject MoneySpend;
	public GameObject FuelSparks;
	public GameObject RepairSparks;
	public GameObject SpeechText;
	public GameObject TargetAchievedMsg;
	public GameObject TimeOverMsg;
	public GameObject BuyMannaButton;
	public GameObject TxtMsg;
	public GameObject EnemyDecal;
	public GameObject BoosterTrail;
	public GameObject Missile;
	public GameObject SndPlayer;
	public SoundPlayerjs SndPlayerjs;
	public int ScaleCounter;
	/// <summary>
	/// Frame counter for Animate; inc is the step added on each tick.
	/// </summary>
	public int texno;
	public int inc;
	public int AcceleratorMoveSpeed;
	public int AcceleratorRotateSpeed;
	/// <summary>
	/// Indexed by seat number 1 to GS.MaxSeats. Each slot holds the typeid of the customer in that
	/// seat, or 0 when the seat is empty. The seat loops never use index 0.
	/// </summary>
	public int[] CustomerInSeat;
	/// <summary>
	/// Number of filled seats. PlayerHitsCustomer compares it with GS.MaxSeats before letting a
	/// customer board.
	/// </summary>
	public int SeatsOccupied;
	public AudioClip sndRepair;
	public AudioClip sndFuel;
	public AudioClip sndCustomerin;
	public AudioClip sndCancel;
	public AudioSource sndNoStart;
	public AudioSource sndEnemyHit;
	public AudioSource sndDryFire;
	public AudioSource sndShoot;
	public AudioSource sndBrake;
	public AudioSource sndStartEngine;
	public AudioSource sndBooster;
	public GameObject PowerupMoney;
	public GameObject PowerupTime;
	public GameObject PowerupLife;
	public GameObject PowerupKill;
	public GameObject PowerupHammer;
	public Vector3 previousclickposition;
	/// <summary>
	/// Extra speed added to the throttle during a boost. It starts at 10 and drops by 0.5 on each
	/// moving frame, so one boost lasts 20 moving frames.
	/// </summary>
	public float EngineBooster;
	/// <summary>
	/// Boost cooldown in seconds. It is set to 5 when a boost starts and counted down by RunTimer,
	/// so Tab works again only once it reaches 0.
	/// </summary>
	public int UseEngineBooster;
	public GameObject Cursor;
	/// <summary>
	/// NoStartSound, NoSeatTimeCount and ShootTimeCount are gates. Each is set to 1 when its sound
	/// or message plays and cleared on RunTimer's next one-second tick, which limits each message
	/// to about once per second.
	/// </summary>
	public int NoStartSound;
	/// <summary>
	/// Counts frames since the left button was released; Update uses it to play the brake sound
	/// once and to limit coasting.
	/// </summary>
	public int BrakeSoundTime;
	public int StartEngineSoundTime;
	public int FullSpeedTimeCount;
	public int NoSeatTimeCount;
	public int ShootTimeCount;

	/// <summary>
	/// With texno 1 and inc 1, the first Animate tick shows frame 2.
	/// </summary>
	public Playerjs(){
		texno = 1;
		inc = 1;
	}

	/// <summary>
	/// The order matters here. Sound sources and SndPlayerjs are looked up before anything plays
	/// them, seats are set up before customers are created, and the first customers exist before
	/// the spawning coroutine starts.
	/// </summary>
	public virtual void Start(){
		Screen.showCursor = false;
		Cursor = GameObject.Find("Cursor");
		PlayerCamera = Camera.main;
		GS.InitiateCustomerMove();
		GS.SpeedMultiplier = 1;
		GS.DemoTime = 0;
		GameObject TargetMarker = GameObject.Find("TargetGoal");
		((TextMesh)TargetMarker.GetComponent(typeof(TextMesh))).text = GS.TargetCustomers.ToString();
		GameObject TargetText = GameObject.Find("LevelTargetMsg");
		((TextMesh)TargetText.GetComponent(typeof(TextMesh))).text = "Level " + GS.CurrentLevel.ToString() + " : Ferry " + GS.TargetCustomers.ToString() + " Customers";
		MoneyGUIjs MyScript = (MoneyGUIjs)GameObject.Find("MoneyGUI").GetComponent("MoneyGUIjs");
		MyScript.ScreenValue = GS.PlayerMoney;
		sndBrake = (AudioSource)GameObject.Find("Brake").GetComponent(typeof(AudioSource));
		sndStartEngine = (AudioSource)GameObject.Find("StartEngine").GetComponent(typeof(AudioSource));
		sndNoStart = (AudioSource)GameObject.Find("NoStart").GetComponent(typeof(AudioSource));
		sndBooster = (AudioSource)GameObject.Find("Booster").GetComponent(typeof(AudioSource));
		sndEnemyHit = (AudioSource)GameObject.Find("EnemyHit").GetComponent(typeof(AudioSource)); 
		sndShoot = (AudioSource)GameObject.Find("Shoot").GetComponent(typeof(AudioSource)); 
		sndDryFire = (AudioSource)GameObject.Find("DryFire").GetComponent(typeof(AudioSource));   
		SndPlayer = GameObject.Find("SoundPlayer");
		SndPlayerjs = (SoundPlayerjs)GameObject.Find("SoundPlayer").GetComponent(typeof(SoundPlayerjs));
		NoStartSound = 0;
		BrakeSoundTime = 0;
		GS.SetupBuildings();
		SetCustomerSeats();
		// The slot index equals the seat number, and SetCustomerSeats handles seats 1 to 4.
		CustomerInSeat = new int[]{0, 0, 0, 0, 0, 0};
		CustomerInSeat[0] = 0;
		CustomerInSeat[1] = 0;
		CustomerInSeat[2] = 0;
		CustomerInSeat[3] = 0;
		CustomerInSeat[4] = 0;
		CustomerInSeat[5] = 0;
		audio.Play();
		// Spawns GS.MaxSeats customers up front. For example, MaxSeats 3 gives three waiting
		// customers, each of which raises GS.WaitingCustomerCount.
		int x = 1;
		for (; x < (GS.MaxSeats+1); x++) 
			CreateaCustomer();
		// These coroutines loop with no exit of their own (RunTimer is the exception, since it can
		// end the level). They stop when this component is destroyed, for example when another
		// scene loads.
		StartCoroutine(Animate());
		StartCoroutine(RunTimer());
		StartCoroutine(CreateCustomer());
		StartCoroutine(CreatePickups());
		GS.LevelSetup = 1;
		EnemyCreatorjs EnemyScript = (EnemyCreatorjs)GameObject.Find("EnemyCreator").GetComponent("EnemyCreatorjs");
		EnemyScript.StartMe();
		EngineBooster = 0;
		UseEngineBooster = 0;
	}
	
	/// <summary>
	/// Started by PlayerHitsCustDest after each drop-off. It refreshes the on-screen count and
	/// shows the achievement message only when the ferried count equals the target exactly. In
	/// untimed mode it then pauses, blacks out the water and top scene, waits five one-second steps
	/// and moves on. In timed mode nothing more happens here, and RunTimer decides when the time
	/// runs out.
	/// </summary>
	public virtual IEnumerator TargetCustomersChanged(){
		GameObject TC = GameObject.Find("TargetCount");
		((TextMesh)TC.GetComponent(typeof(TextMesh))).text = GS.CustomersFerried.ToString();
		if (GS.CustomersFerried == GS.TargetCustomers) {
			GameObject TA = (GameObject)UnityEngine.Object.Instantiate(TargetAchievedMsg, transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(TA, 5);
			if (GS.TimedMode == 0) {
				GS.GamePaused = 1;
				GameObject.Find("Water").renderer.material.color = Color.black;
				GameObject.Find("TopScene").renderer.material.color = Color.black;
				int waitcount = 0;
				while (waitcount<5) {
					yield return new WaitForSeconds(1);
					waitcount++;
				}
				GS.UpdateDemoTime();
				// A success adds 5 to the score. Level 15 then ends the game, any other multiple
				// of 3 (3, 6, 9, 12) goes to a bonus level, and every other level goes to the next
				// level.
				if (GS.CustomersFerried >= GS.TargetCustomers) {
					GS.PlayerScore += 5;
					if (GS.CurrentLevel == 15) {
						Application.LoadLevel("GameWon");
						yield break;
					}
					else if (GS.CurrentLevel%3 == 0) {
						StartBonusLevel();
						yield break;
					}
					else {
						StartNextLevel();
						yield break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Runs every frame. The cursor marker follows the mouse even while paused, but steering,
	/// shooting, Escape and driving all stop while GS.GamePaused is 1.
	/// </summary>
	public virtual void  Update (){
		Ray myray = PlayerCamera.ScreenPointToRay(Input.mousePosition);
		// GetPoint(0) is the ray's origin, the mouse point on the camera's near plane. Its y is
		// flattened to the player's height so the turn stays level, while the marker itself is
		// drawn at the fixed height 6.2.
		Vector3 pos = myray.GetPoint(0);
		pos.y = transform.position.y;
		Vector3 pos2 = pos;
		pos2.y = 6.2f;
		Cursor.transform.position = pos2;
		if (GS.GamePaused == 1) 
			return;
		Vector3 targetvector = pos - transform.position;
		Quaternion xRotation = Quaternion.LookRotation(targetvector);
		// Slerp with GS.PlayerRotateSpeed times deltaTime turns only part of the remaining angle
		// each frame, so the heading eases toward the mouse instead of snapping to it.
		transform.rotation = Quaternion.Slerp(transform.rotation, xRotation, GS.PlayerRotateSpeed * Time.deltaTime);
		// Right click fires only when GS.ArcadeMode is 0, and each shot costs 15 repair points. At
		// 15 or below it plays the dry-fire sound instead and shows the "needrepair" bubble at
		// most once per RunTimer tick.
		if (Input.GetMouseButtonDown(1) && GS.ArcadeMode == 0) { 
			// for right mouse key
			if (!(GS.RepairCurrent <= 15)) {
				sndShoot.Play();
				GameObject MS = (GameObject)UnityEngine.Object.Instantiate(Missile, transform.position, transform.rotation);
				UnityEngine.Object.Destroy(MS, 2.5f);
				GS.RepairCurrent -= 15;
				if (!(GS.RepairCurrent >= 0)) GS.RepairCurrent = 0;
			}
			else {
				if (ShootTimeCount == 0) {
				    sndDryFire.Play();
					Vector3 SpeechPos = new Vector3();
					SpeechPos.x = transform.position.x;
					SpeechPos.z = transform.position.z + 2;
					SpeechPos.y = 3;
					GameObject NR = null;
					NR = (GameObject)UnityEngine.Object.Instantiate(SpeechText, SpeechPos, Quaternion.identity);
					Texture2D RepairTexture = (Texture2D)Resources.Load("needrepair", typeof(Texture2D));
					NR.renderer.material.mainTexture = RepairTexture;
					int Anglex = 180;
					Vector3 NewEuler = NR.transform.eulerAngles;
					NewEuler.y = Anglex;
					NR.transform.eulerAngles = NewEuler;
					UnityEngine.Object.Destroy(NR, 2);
					// This sizing rule is used for every bubble and popup. The longer side of the
					// texture gets the base size and the other side is scaled by the aspect ratio.
					// For example, a 256x128 texture at base 0.98 gives x 0.98 and z 0.49.
					if (RepairTexture.width > RepairTexture.height) {
						Vector3 scale = NR.transform.localScale;
						scale.x = 0.98f;
						NR.transform.localScale = scale;
						scale = NR.transform.localScale;
						scale.z = 0.98f * RepairTexture.height / RepairTexture.width;
						NR.transform.localScale = scale;
					}
					else {
						Vector3 scale = NR.transform.localScale;
						scale.z = 0.98f;
						NR.transform.localScale = scale;
						scale = NR.transform.localScale;
						scale.x = 0.98f * RepairTexture.width / RepairTexture.height;
						NR.transform.localScale = scale;
				}
				ShootTimeCount = 1;
				}
			}
		}
		// Escape pauses the game, then shows the menu screen, its three buttons and the tip box
		// and turns on their colliders.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			GS.GamePaused = 1;
			GameObject.Find("MenuScreen").renderer.enabled = true;
			GameObject.Find("btnPlay").renderer.enabled = true;
			GameObject.Find("btnQuit").renderer.enabled = true;
			GameObject.Find("btnTrack").renderer.enabled = true;
			GameObject.Find("MenuScreen").collider.enabled = true;
			GameObject.Find("btnPlay").collider.enabled = true;
			GameObject.Find("btnQuit").collider.enabled = true;
			GameObject.Find("btnTrack").collider.enabled = true;
			GameObject.Find("TipBox").renderer.enabled = true;
	    }	
		// The left button drives. Holding Space as well slows the vehicle gently: the throttle
		// drops by 0.01 per frame down to 0.6, and the engine-start sound replaces the running
		// engine sound.
		if (Input.GetMouseButton(0)) {
			if (Input.GetKey(KeyCode.Space)) {
				StartEngineSoundTime = 0;
				BrakeSoundTime = 0;
				SpeedMultiplier -= 0.01f;
				if (!(SpeedMultiplier >= 0.6f)) SpeedMultiplier = 0.6f;
				sndStartEngine.volume = 1;
				audio.volume = 0;
				GS.CursorRotateSpeed = 2;
			}
			else {
				BrakeSoundTime = 0;
				// While the stumble lockout lasts, a press only plays the no-start sound, once per
				// gate window. The early return also skips the fuel check and MovePlayer.
				if (PlayerStumble>0) {
					if (NoStartSound == 0) {
						sndNoStart.Play();
						NoStartSound = 1;
					}
					return;
				}
				// The throttle ramps up here. From rest it jumps to 0.8 and then gains 0.2 per
				// frame up to 1.8, so it reads 1.0, 1.2, 1.4, 1.6 and 1.8 over five frames.
				if (! (SpeedMultiplier > 0)) 
					SpeedMultiplier = 0.8f;
				if (! (SpeedMultiplier >= 1.8f)) 
					SpeedMultiplier = SpeedMultiplier + 0.2f;
				if (! (SpeedMultiplier <= 1.8f)) 
					SpeedMultiplier = 1.8f;
				// Engine volume and GS.CursorRotateSpeed scale with the throttle. At 1.8 they are
				// 0.8 and 10; at 0.9 they are 0.4 and 7.5.
				audio.volume = SpeedMultiplier/1.8f*0.8f;
				sndStartEngine.volume = 0;
				GS.CursorRotateSpeed = 5+SpeedMultiplier*5/1.8f;
				// Tab starts a boost only when the cooldown has run out and fuel is above 10.
				if (Input.GetKey(KeyCode.Tab)) {
	                if (UseEngineBooster == 0) {
						if (!(GS.FuelCurrent <= 10)) {
							UseEngineBooster = 5;
	                    	EngineBooster = 10;
							sndBooster.Play();
						}
					}
				}
			}
			// At 2 fuel or less the vehicle cannot move, and FuelNotAvailable shows the warning
			// and the buy button instead.
			if (!(GS.FuelCurrent > 2)) FuelNotAvailable();
			else  MovePlayer();
		}
		else {
		    // This branch runs when the button is released and fuel is above 2. The throttle falls
		    // by 0.2 per frame to 0, and the brake sound plays on the first released frame. For
		    // the first 19 released frames the vehicle keeps coasting through MovePlayer, or backs
		    // up at 5 units per second once the throttle reaches 0; after that it stands still.
		    // With 2 fuel or less none of this runs.
		    if (! (GS.FuelCurrent <= 2)) {	
			if (! (SpeedMultiplier <= 0)) 
				SpeedMultiplier = SpeedMultiplier - 0.2f;
			if (! (SpeedMultiplier >= 0)) 
				SpeedMultiplier = 0;
			audio.volume = 0;
			if (BrakeSoundTime == 0) sndBrake.Play();
			BrakeSoundTime++;
			if (BrakeSoundTime<20) {
				if (SpeedMultiplier == 0) transform.Translate(Vector3.back * 5 * Time.deltaTime);
				else MovePlayer();
			}
			StartEngineSoundTime = 0;
			GS.CursorRotateSpeed = 0;
			}
		}
	}
	
	/// <summary>
	/// Moves forward along the facing at GS.PlayerMoveSpeed times throttle plus boost, scaled by
	/// frame time. For example, throttle 1.8 with a fresh boost of 10 moves at 11.8 times the base
	/// speed.
	/// </summary>
	public virtual void  MovePlayer (){
		transform.Translate(Vector3.forward * GS.PlayerMoveSpeed * (SpeedMultiplier + EngineBooster)*Time.deltaTime);
		// Each boosted frame removes 0.5 boost and an extra 0.25 fuel, so a full boost lasts 20
		// frames and costs 5 fuel on top of normal use. Because 10 and 0.5 are exact binary
		// floats, the modulo test holds on every step, so a trail object is spawned on each
		// boosted frame.
		if (EngineBooster > 0) {
			EngineBooster -= 0.5f;
			GS.FuelCurrent -= 0.25f;
			if (EngineBooster % 0.5f == 0) {
				GameObject BT = (GameObject)UnityEngine.Object.Instantiate(BoosterTrail, transform.position, Quaternion.identity);
				UnityEngine.Object.Destroy(BT, 1);
			}
		}
		if (EngineBooster < 0) EngineBooster = 0;
		
		// Wear is charged per moving frame, not per second. It uses GS.SpeedMultiplier (set to 1
		// in Start) rather than this class's throttle, and both fuel and repair are clamped at
		// zero.
		GS.FuelCurrent -= GS.FuelUsage*GS.SpeedMultiplier;
		if (!(GS.FuelCurrent >= 0)) GS.FuelCurrent = 0;
		GS.RepairCurrent -= GS.RepairUsage*GS.SpeedMultiplier;
		if (!(GS.RepairCurrent >= 0)) GS.RepairCurrent = 0;
	}
	
	/// <summary>
	/// Called on every frame the button is held with 2 fuel or less. Engine sounds are muted on
	/// each call. The no-start sound, a small backward nudge and the one-second "nofuel" bubble
	/// happen at most once per RunTimer tick, gated by NoStartSound.
	/// </summary>
	public virtual void  FuelNotAvailable (){
		audio.volume = 0;
		sndStartEngine.volume = 0;
		if (NoStartSound == 0) {
			sndNoStart.Play();
			transform.Translate(Vector3.back * 2 * Time.deltaTime);
			NoStartSound = 1;
			Vector3 SpeechPos = new Vector3();
			SpeechPos.x = transform.position.x + 2;
			SpeechPos.z = transform.position.z + 2;
			SpeechPos.y = transform.position.y + 1;
			GameObject NF = (GameObject)UnityEngine.Object.Instantiate(SpeechText, SpeechPos, Quaternion.identity);
			int Anglex = 180;
			Vector3 NewEuler = NF.transform.eulerAngles;
			NewEuler.y = Anglex;
			NF.transform.eulerAngles = NewEuler;
			int textno = UnityEngine.Random.Range(1, 11);
			Texture2D SpeechTexture = (Texture2D)Resources.Load("nofuel", typeof(Texture2D));
			NF.renderer.material.mainTexture = SpeechTexture;
			if (SpeechTexture.width > SpeechTexture.height) {
				Vector3 scale = NF.transform.localScale;
				scale.x = 0.95f;
				NF.transform.localScale = scale;
				scale = NF.transform.localScale;
				scale.z = .95f * SpeechTexture.height / SpeechTexture.width;
				NF.transform.localScale = scale;
			}
			else {
				Vector3 scale = NF.transform.localScale;
				scale.z = 0.95f;
				NF.transform.localScale = scale;
				scale = NF.transform.localScale;
				scale.x = .95f * SpeechTexture.width / SpeechTexture.height;
				NF.transform.localScale = scale;
			}
			UnityEngine.Object.Destroy(NF, 1);
		}
		// The buy button is spawned only while GS.BuyMannaButtonVisible is 0, which makes it a
		// single instance; StartNextLevel clears the flag.
		if (GS.BuyMannaButtonVisible == 0) {
	        GameObject B = (GameObject)UnityEngine.Object.Instantiate(BuyMannaButton, transform.position, Quaternion.identity);
	        GS.BuyMannaButtonVisible = 1;
	    }
	}

	/// <summary>
	/// Every 3 seconds while unpaused, it tops up the arena. A fuel pickup appears at x -30 and a
	/// repair pickup at x 30, each only when none with its tag exists, and each is removed after 5
	/// to 9 whole seconds.
	/// </summary>
	public virtual IEnumerator CreatePickups (){
		while (true) {
		yield return new WaitForSeconds(3);
		if (GS.GamePaused==0) {
		if (GameObject.FindGameObjectsWithTag("fuel").GetLength(0) < 1) {
			Vector3 pos = new Vector3();
			pos.x = -30;
			pos.z = (float)4.5;
			pos.y = 2;
			GameObject C = (GameObject)UnityEngine.Object.Instantiate(FuelPickup, pos, Quaternion.identity);
            int Anglex = 180;
            Vector3 NewEuler = C.transform.eulerAngles;
            NewEuler.y = Anglex;
            C.transform.eulerAngles = NewEuler;
			UnityEngine.Object.Destroy(C, UnityEngine.Random.Range(5,10));
		}
		if (GameObject.FindGameObjectsWithTag("repair").GetLength(0) < 1) {
			Vector3 pos1 = new Vector3();
			pos1.x = 30;
			pos1.z = (float)4.5;
			pos1.y = 2;
			GameObject C = (GameObject)UnityEngine.Object.Instantiate(RepairPickup, pos1, Quaternion.identity);
            int Anglex = 180;
            Vector3 NewEuler = C.transform.eulerAngles;
            NewEuler.y = Anglex;
            C.transform.eulerAngles = NewEuler;
			UnityEngine.Object.Destroy(C, UnityEngine.Random.Range(5,10));
		}
		// The life power-up needs GS.ShowLifePowerUp at 0, more than four levels since the last
		// life was taken, and fewer than 3 tries. It spawns for certain once more than 15
		// customers were picked with fewer than 3 unpaid rides. Otherwise, with GS.Tries at 1, a
		// roll of 1 to 999 succeeds for its 124 multiples of 8.
		if (GS.ShowLifePowerUp == 0 && GS.CurrentLevel-GS.PreviousLifePowerUpLevel > 4 && GS.Tries < 3) {
			int create = 0;
			int r = UnityEngine.Random.Range(1,1000);
			if (GS.CustomersPicked > 15 && GS.CustomersZeroPayment < 3) create = 1;
			else if (GS.Tries == 1 && r%8 == 0) create = 1;
			if (create == 1) { 
				Vector3 pos = new Vector3();
				// The power-up lands on a random whole-number spot with x from -31 to 30 and z
				// from -18 to 1, since the integer Random.Range excludes its upper bound. It
				// disappears after 5 seconds.
				pos.x = UnityEngine.Random.Range(-31, 31);
				pos.z = UnityEngine.Random.Range(-18, 2);
				pos.y = 3;
				GameObject CX = (GameObject)UnityEngine.Object.Instantiate(PowerupLife, pos, Quaternion.identity);
				UnityEngine.Object.Destroy(CX, 5);
				GS.ShowLifePowerUp = 1;
				SoundPlayerjs SPjs = (SoundPlayerjs)SndPlayer.GetComponent("SoundPlayerjs");
				SPjs.PlayPowerup();
			}
		}
		// The kill power-up appears only above level 10 and at most three times per level;
		// StartNextLevel resets the counter. Each check succeeds for 83 of the 999 possible rolls.
		if (GS.ShowKillPowerUp < 3 && GS.CurrentLevel > 10 && UnityEngine.Random.Range(1,1000)%12==0) { 
			Vector3 pos = new Vector3();
			pos.x = UnityEngine.Random.Range(-31, 31);
			pos.z = UnityEngine.Random.Range(-18, 2);
			pos.y = 3;
			GameObject CX = (GameObject)UnityEngine.Object.Instantiate(PowerupKill, pos, Quaternion.identity);
			UnityEngine.Object.Destroy(CX, 5);
			GS.ShowKillPowerUp++;
			SoundPlayerjs SPjs = (SoundPlayerjs)SndPlayer.GetComponent("SoundPlayerjs");
			SPjs.PlayPowerup();
		}
		// The hammer power-up appears at most once per level, and only when more than three levels
		// have passed since the last hammer was used. It uses the same 83-in-999 roll.
		if (GS.ShowHammerPowerUp == 0 && GS.CurrentLevel-GS.PreviousHammerPowerUpLevel > 3 && UnityEngine.Random.Range(1,1000)%12==0) { 
			Vector3 pos = new Vector3();
			pos.x = UnityEngine.Random.Range(-31, 31);
			pos.z = UnityEngine.Random.Range(-18, 2);
			pos.y = 3;
			GameObject CX = (GameObject)UnityEngine.Object.Instantiate(PowerupHammer, pos, Quaternion.identity);
			UnityEngine.Object.Destroy(CX, 5);
			GS.ShowHammerPowerUp = 1;
			SoundPlayerjs SPjs = (SoundPlayerjs)SndPlayer.GetComponent("SoundPlayerjs");
			SPjs.PlayPowerup();
		}
		}
		}
	}
	
	/// <summary>
	/// Routes each trigger contact by its tag. Any tag not listed falls to PlayerHitsEnemy, which
	/// ignores tags that contain none of wall, trap, bomb or enemy.
	/// </summary>
	public virtual void  OnTriggerEnter (Collider myTrigger){
		GameObject hitObjectInfo = myTrigger.gameObject;
		string tid = hitObjectInfo.tag;
		switch (tid) {
			case "customer":
				PlayerHitsCustomer(hitObjectInfo);
				break;
			case "custdest":
				PlayerHitsCustDest(hitObjectInfo);
				break;
			case "fuel":
				PlayerHitsFuel(hitObjectInfo);
				break;
			case "repair":
				PlayerHitsRepair(hitObjectInfo);
				break;
			case "money":
				PlayerHitsMoney(hitObjectInfo);
				break;
			case "time":
				PlayerHitsTime(hitObjectInfo);
				break;
			case "life":
				PlayerHitsLife(hitObjectInfo);
				break;
			case "kill":
				PlayerHitsKill(hitObjectInfo);
				break;
			case "hammer":
				PlayerHitsHammer(hitObjectInfo);
				break;
			default:
				PlayerHitsEnemy(hitObjectInfo);
				break;
		}
	}
	
	/// <summary>
	/// Adds 5 money and shows the "Numbers/5" popup at a quarter-size base, sized by the aspect
	/// rule.
	/// </summary>
	public virtual void  PlayerHitsMoney (GameObject obj){
		GS.PlayerMoney += 5;
		SndPlayerjs.PlayCoin1();
		GameObject A = null;
		A = (GameObject)UnityEngine.Object.Instantiate(MoneyFading, obj.transform.position, Quaternion.identity);
		Texture2D MyTexture = (Texture2D)Resources.Load("Numbers/5", typeof(Texture2D));
		A.renderer.material.mainTexture = MyTexture;
		if (MyTexture.width > MyTexture.height) {
			Vector3 scale = A.transform.localScale;
			scale.x = 0.25f;
			A.transform.localScale = scale;
			scale = A.transform.localScale;
			scale.z = 0.25f * MyTexture.height / MyTexture.width;
			A.transform.localScale = scale;
		}
		else {
			Vector3 scale = A.transform.localScale;
			scale.z = 0.25f;
			A.transform.localScale = scale;
			scale = A.transform.localScale;
			scale.x = 0.25f * MyTexture.width / MyTexture.height;
			A.transform.localScale = scale;
		}
		UnityEngine.Object.Destroy(obj); 
	}
	
	/// <summary>
	/// Sets the remaining time to half of GS.TimeMax, replacing the current value; for example, a
	/// max of 120 gives 60. Destroy takes effect only after the current frame, so obj's position
	/// can still be read below.
	/// </summary>
	public virtual void  PlayerHitsTime (GameObject obj){
		GS.TimeCurrent = GS.TimeMax/2;
		SndPlayerjs.PlayPowerup();
		UnityEngine.Object.Destroy(obj); 
		Vector3 SpeechPos = new Vector3();
		SpeechPos.x = obj.transform.position.x + 2;
		SpeechPos.z = obj.transform.position.z + 2;
		SpeechPos.y = obj.transform.position.y + 1;
		GameObject SP = (GameObject)UnityEngine.Object.Instantiate(SpeechText, SpeechPos, Quaternion.identity);
		Texture2D MyTexture = (Texture2D)Resources.Load("plustime", typeof(Texture2D));
		int Anglex = 180;
		Vector3 NewEuler = SP.transform.eulerAngles;
		NewEuler.y = Anglex;
		SP.transform.eulerAngles = NewEuler;
		SP.renderer.material.mainTexture = MyTexture;
		if (MyTexture.width > MyTexture.height) {
			Vector3 scale = SP.transform.localScale;
			scale.x = 0.95f;
			SP.transform.localScale = scale;
			scale = SP.transform.localScale;
			scale.z = .95f * MyTexture.height / MyTexture.width;
			SP.transform.localScale = scale;
		}
		else {
			Vector3 scale = SP.transform.localScale;
			scale.z = 0.95f;
			SP.transform.localScale = scale;
			scale = SP.transform.localScale;
			scale.x = .95f * MyTexture.width / MyTexture.height;
			SP.transform.localScale = scale;
		}
		UnityEngine.Object.Destroy(SP, 0.5f);
	}
	
	/// <summary>
	/// Removes the pickup and every object tagged enemy, bomb or trackbomb, leaving a two-second
	/// decal at each one.
	/// </summary>
	public virtual void  PlayerHitsKill (GameObject obj){
		SndPlayerjs.PlayExplosion();
		GameObject DM = (GameObject)UnityEngine.Object.Instantiate(EnemyDecal, obj.transform.position, Quaternion.identity);
		UnityEngine.Object.Destroy(DM, 2); 
		UnityEngine.Object.Destroy(obj); 
		   GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
         	int eid = 0;
		         int len = enemies.Length;
		         for (; eid < len; eid++) {
					GameObject E = (GameObject)UnityEngine.Object.Instantiate(EnemyDecal, enemies[eid].transform.position, Quaternion.identity);
					UnityEngine.Object.Destroy(E, 2);
		              UnityEngine.Object.Destroy(enemies[eid]);
		         }
		         GameObject[] bombs = GameObject.FindGameObjectsWithTag("bomb");
         	int bid = 0;
		         int blen = bombs.Length;
		         for (; bid < blen; bid++) {
					GameObject B = (GameObject)UnityEngine.Object.Instantiate(EnemyDecal, bombs[bid].transform.position, Quaternion.identity);
					UnityEngine.Object.Destroy(B, 2);
		              UnityEngine.Object.Destroy(bombs[bid]);
		         }
		GameObject[] trackbombs = GameObject.FindGameObjectsWithTag("trackbomb");
       			int tid = 0;
		         int tlen = trackbombs.Length;
		         for (; tid < tlen; tid++) {
					GameObject T = (GameObject)UnityEngine.Object.Instantiate(EnemyDecal, trackbombs[tid].transform.position, Quaternion.identity);
					UnityEngine.Object.Destroy(T, 2);
		              UnityEngine.Object.Destroy(trackbombs[tid]);
		         }         
		SndPlayerjs.PlayExplosion();
	}
	
	/// <summary>
	/// Removes the pickup and every object with one of the six wall and trap tags below, both plain
	/// and p-prefixed, leaving a decal at each one.
	/// </summary>
	public virtual void  PlayerHitsHammer (GameObject obj){
		SndPlayerjs.PlayExplosion();
		GameObject DM = (GameObject)UnityEngine.Object.Instantiate(EnemyDecal, obj.transform.position, Quaternion.identity);
		UnityEngine.Object.Destroy(DM, 2); 
		UnityEngine.Object.Destroy(obj); 
		GameObject[] walls = GameObject.FindGameObjectsWithTag("staticwall");
		int wid = 0;
		int len = walls.Length;
		for (; wid < len; wid++) {
				GameObject E = (GameObject)UnityEngine.Object.Instantiate(EnemyDecal, walls[wid].transform.position, Quaternion.identity);
				UnityEngine.Object.Destroy(E, 2);
				 UnityEngine.Object.Destroy(walls[wid]);
		}
		GameObject[] pwalls = GameObject.FindGameObjectsWithTag("pstaticwall");
		int pwid = 0;
		int plen = pwalls.Length;
		for (; pwid < plen; pwid++) {
				GameObject P = (GameObject)UnityEngine.Object.Instantiate(EnemyDecal, pwalls[pwid].transform.position, Quaternion.identity);
				UnityEngine.Object.Destroy(P, 2);
				 UnityEngine.Object.Destroy(pwalls[pwid]);
		}
		GameObject[] murals = GameObject.FindGameObjectsWithTag("movingwall");
		int mid = 0;
		int len2 = murals.Length;
		for (; mid < len2; mid++) {
				GameObject E = (GameObject)UnityEngine.Object.Instantiate(EnemyDecal, murals[mid].transform.position, Quaternion.identity);
				UnityEngine.Object.Destroy(E, 2);
				 UnityEngine.Object.Destroy(murals[mid]);
		}
		GameObject[] pmurals = GameObject.FindGameObjectsWithTag("pmovingwall");
		int pmid = 0;
		int pmlen = pmurals.Length;
		for (; pmid < pmlen; pmid++) {
				GameObject PM = (GameObject)UnityEngine.Object.Instantiate(EnemyDecal, pmurals[pmid].transform.position, Quaternion.identity);
				UnityEngine.Object.Destroy(PM, 2);
				 UnityEngine.Object.Destroy(pmurals[pmid]);
		}
		GameObject[] sta1 = GameObject.FindGameObjectsWithTag("statictrap1");
		int sta1id = 0;
		int len3 = sta1.Length;
		for (; sta1id < len3; sta1id++) {
				GameObject STA1 = (GameObject)UnityEngine.Object.Instantiate(EnemyDecal, sta1[sta1id].transform.position, Quaternion.identity);
				UnityEngine.Object.Destroy(STA1, 2);
				UnityEngine.Object.Destroy(sta1[sta1id]);
		}
		GameObject[] psta1 = GameObject.FindGameObjectsWithTag("pstatictrap1");
		int psta1id = 0;
		int len4 = psta1.Length;
		for (; psta1id < len4; psta1id++) {
				GameObject PSTA1 = (GameObject)UnityEngine.Object.Instantiate(EnemyDecal, psta1[psta1id].transform.position, Quaternion.identity);
				UnityEngine.Object.Destroy(PSTA1, 2);
				UnityEngine.Object.Destroy(psta1[psta1id]);
		}
		SndPlayerjs.PlayExplosion();
		// Recording the level blocks the next hammer in CreatePickups until CurrentLevel exceeds
		// this value by 4. For example, a hammer used on level 6 means the next one can come on
		// level 10 at the earliest.
		GS.PreviousHammerPowerUpLevel = GS.CurrentLevel;
	}
	
	/// <summary>
	/// Adds a try, shows "pluslife" and records the level. CreatePickups then needs CurrentLevel to
	/// exceed that level by 5; a life taken on level 3 allows none before level 8.
	/// </summary>
	public virtual void  PlayerHitsLife (GameObject obj){
		GS.Tries++;
		SndPlayerjs.PlayPowerup();
		UnityEngine.Object.Destroy(obj); 
		GS.PreviousLifePowerUpLevel = GS.CurrentLevel;
		Vector3 SpeechPos = new Vector3();
		SpeechPos.x = obj.transform.position.x + 2;
		SpeechPos.z = obj.transform.position.z + 2;
		SpeechPos.y = obj.transform.position.y + 1;
		GameObject SP = (GameObject)UnityEngine.Object.Instantiate(SpeechText, SpeechPos, Quaternion.identity);
		Texture2D MyTexture = (Texture2D)Resources.Load("pluslife", typeof(Texture2D));
		int Anglex = 180;
		Vector3 NewEuler = SP.transform.eulerAngles;
		NewEuler.y = Anglex;
		SP.transform.eulerAngles = NewEuler;
		SP.renderer.material.mainTexture = MyTexture;
		if (MyTexture.width > MyTexture.height) {
			Vector3 scale = SP.transform.localScale;
			scale.x = 0.95f;
			SP.transform.localScale = scale;
			scale = SP.transform.localScale;
			scale.z = .95f * MyTexture.height / MyTexture.width;
			SP.transform.localScale = scale;
		}
		else {
			Vector3 scale = SP.transform.localScale;
			scale.z = 0.95f;
			SP.transform.localScale = scale;
			scale = SP.transform.localScale;
			scale.x = .95f * MyTexture.width / MyTexture.height;
			SP.transform.localScale = scale;
		}
		UnityEngine.Object.Destroy(SP, 0.5f);
	}
	
	/// <summary>
	/// With a free seat, the customer boards and the vehicle is pushed back 2 units with a short
	/// lockout. With all seats full, the vehicle bounces back the same way with a longer lockout
	/// and a "noseat" bubble, shown at most once per RunTimer tick.
	/// </summary>
	public virtual void  PlayerHitsCustomer (GameObject obj){
		if (SeatsOccupied < GS.MaxSeats) {
			TakeCustomerIn(obj);
			transform.Translate(Vector3.back * 2);
			PlayerStumble = 1;
		}
		else {
			if (NoSeatTimeCount == 0) {
				Vector3 SpeechPos = new Vector3();
				SpeechPos.x = obj.transform.position.x + 2;
				SpeechPos.z = obj.transform.position.z + 2;
				SpeechPos.y = obj.transform.position.y + 1;
				GameObject NS = (GameObject)UnityEngine.Object.Instantiate(SpeechText, SpeechPos, Quaternion.identity);
				int Anglex = 180;
				Vector3 NewEuler = NS.transform.eulerAngles;
				NewEuler.y = Anglex;
				NS.transform.eulerAngles = NewEuler;
				Texture2D NoSeatTexture = (Texture2D)Resources.Load("noseat", typeof(Texture2D));
				NS.renderer.material.mainTexture = NoSeatTexture;
				if (NoSeatTexture.width > NoSeatTexture.height) {
					Vector3 scale = NS.transform.localScale;
					scale.x = 0.95f;
					NS.transform.localScale = scale;
					scale = NS.transform.localScale;
					scale.z = .95f * NoSeatTexture.height / NoSeatTexture.width;
					NS.transform.localScale = scale;
				}
				else {
					Vector3 scale = NS.transform.localScale;
					scale.z = 0.95f;
					NS.transform.localScale = scale;
					scale = NS.transform.localScale;
					scale.x = .95f * NoSeatTexture.width / NoSeatTexture.height;
					NS.transform.localScale = scale;
				}
				UnityEngine.Object.Destroy(NS, 0.5f);
				NoSeatTimeCount = 1;
				audio.PlayOneShot(sndCancel);	
			}
			transform.Translate(Vector3.back * 2);
			PlayerStumble = 4;
		}
	}
	
	/// <summary>
	/// Expects a free seat, which PlayerHitsCustomer checks first. It plays the boarding effects
	/// with the customer's texture, fills the lowest free seat, reserves a free building and spawns
	/// a drop-off there that carries both ids.
	/// </summary>
	public virtual void  TakeCustomerIn (GameObject obj){
		audio.PlayOneShot(sndCustomerin);
		Customerjs CJS = (Customerjs)obj.GetComponent("Customerjs");
		String custtexture = CJS.typeid.ToString();
		Vector3 SmokePos = new Vector3();
		SmokePos.x = obj.transform.position.x;
		SmokePos.z = obj.transform.position.z;
		SmokePos.y = 1;
		GameObject S = (GameObject)UnityEngine.Object.Instantiate(CustomerFading, SmokePos, Quaternion.identity);
		Vector3 FadeScale = S.transform.localScale;
		FadeScale.x = obj.transform.localScale.x;
		S.transform.localScale = FadeScale;
		FadeScale = S.transform.localScale;
		FadeScale.z = obj.transform.localScale.z;
		S.transform.localScale = FadeScale;
		S.renderer.material.mainTexture = (Texture2D)Resources.Load("Customer/Fish"+custtexture, typeof(Texture2D));
		UnityEngine.Object.Destroy(S, 0.5f);
		SmokePos.y = 2;
		GameObject C = (GameObject)UnityEngine.Object.Instantiate(Sparkle, SmokePos, Quaternion.identity);
		UnityEngine.Object.Destroy(C, 2); 
		// x stays 0 only if the search over seats 1 to GS.MaxSeats finds no empty slot.
		int x = default(int);
		int z = 1;
		for (; z <= GS.MaxSeats; z++) {
			if (CustomerInSeat[z] == 0) {
				GameObject SeatFading = GameObject.Find("Seat" + z.ToString());
				SeatFading.renderer.material.mainTexture = (Texture2D)Resources.Load("CustomerRnd/Fish"+custtexture, typeof(Texture2D));
				Seatjs SJS = (Seatjs)SeatFading.GetComponent("Seatjs");
				SJS.animate = 1;
				Customerjs CJ = (Customerjs)obj.GetComponent("Customerjs");
				CustomerInSeat[z] = CJ.typeid;
				x = z;
		        break;
			}
		}
		SeatsOccupied++;
		// Picks building 1 to 4 at random, with the upper bound excluded, and retries until it
		// finds one whose occupied flag is 0. The loop exits only when a free building exists.
		int i = 0;
		GameObject t = null;
		while (i == 0) {
			i = UnityEngine.Random.Range(1,5);
			t = GameObject.Find("Building"+i.ToString());
			Buildingjs BJS = (Buildingjs)t.GetComponent("Buildingjs");
			if (BJS.occupied == 0) {
				break;
			}
			i = 0;
		}
		Buildingjs Buildjs = (Buildingjs)t.GetComponent("Buildingjs");
		Buildjs.occupied = 1;
		SmokePos.x = t.transform.position.x;
		SmokePos.z = t.transform.position.z;
		SmokePos.y = 2;
		GameObject CD = (GameObject)UnityEngine.Object.Instantiate(CustomerDest, SmokePos, Quaternion.identity);
		CD.renderer.material.mainTexture = (Texture2D)Resources.Load("CustomerRnd/Fish"+custtexture, typeof(Texture2D));
		CustomerDestjs CDJS = (CustomerDestjs)CD.GetComponent("CustomerDestjs");
		// These ids let PlayerHitsCustDest clear the same seat and building on delivery.
		CDJS.seatid = x;
		CDJS.buildingid = i;
		UnityEngine.Object.Destroy(obj);
		GS.WaitingCustomerCount--;
		GS.CustomersPicked++;		
	}
	
	
	/// <summary>
	/// The fare scales with the vehicle's condition: GS.MaxFare times the repair fraction,
	/// truncated. For example, a max fare of 10 at repair 45 of 100 pays 4 and scores 40. A paid
	/// ride resets GS.ShowMoneyPowerUp. Each unpaid ride raises it and GS.CustomersZeroPayment, and
	/// the third unpaid ride in a row spawns a money power-up.
	/// </summary>
	public virtual void  PlayerHitsCustDest (GameObject obj){
		int FareAmount = (int)(GS.MaxFare * (GS.RepairCurrent / GS.RepairMax));
		GS.PlayerScore += FareAmount*10;
		if (FareAmount > 0) {
			GS.ShowMoneyPowerUp= 0;	
			// Rolls 1 to 99. Multiples of 5 play coin 2, other multiples of 3 play coin 3, and the
			// rest play coin 1.
			int soundRoll = UnityEngine.Random.Range(1, 100);
			if (soundRoll % 5 == 0) SndPlayerjs.PlayCoin2();
			else if (soundRoll % 3 == 0) SndPlayerjs.PlayCoin3();
			else SndPlayerjs.PlayCoin1();
		}
		else {
			GS.ShowMoneyPowerUp++;
			GS.CustomersZeroPayment++;
			SndPlayerjs.PlayCoin0();
			if (GS.ShowMoneyPowerUp == 3) {
				Vector3 pos = new Vector3();
				pos.x = UnityEngine.Random.Range(-31, 31);
				pos.z = UnityEngine.Random.Range(-18, 2);
				pos.y = 3;
				GameObject M = (GameObject)UnityEngine.Object.Instantiate(PowerupMoney, pos, Quaternion.identity);
				UnityEngine.Object.Destroy(M, 5);
				GS.ShowMoneyPowerUp= 0;
				SndPlayerjs.PlayPowerup();
			}
		}
		// Frees the seat (empty texture, slot 0, count down by one) and the reserved building. It
		// then counts the ride and starts TargetCustomersChanged to check the level target.
		CustomerDestjs cd = (CustomerDestjs)obj.GetComponent("CustomerDestjs");
		int sid = cd.seatid;
		GameObject Seatz = GameObject.Find("Seat" + sid.ToString());
		Seatz.renderer.material.mainTexture = (Texture2D)Resources.Load("CustomerRnd/Fish0", typeof(Texture2D));
		CustomerInSeat[sid] = 0;
		SeatsOccupied--;
		int bid = cd.buildingid;
		GameObject Buildingz = GameObject.Find("Building" + bid.ToString());
		Buildingjs BJS = (Buildingjs)Buildingz.GetComponent("Buildingjs");
		BJS.occupied = 0;
		UnityEngine.Object.Destroy(obj);
		GS.CustomersFerried++;
		StartCoroutine(TargetCustomersChanged());
		Seatjs SJS = (Seatjs)Seatz.GetComponent("Seatjs");
		SJS.animate = 1;
		GS.PlayerMoney += FareAmount;
		// obj was destroyed above, but Destroy is deferred to the end of the frame, so its
		// position still places the popups. The fare popup loads "Numbers/" plus the amount, so a
		// texture must exist for every possible fare, including 0.
		Vector3 SpeechPos = new Vector3();
		SpeechPos.x = obj.transform.position.x;
		SpeechPos.z = obj.transform.position.z + 2;
		SpeechPos.y = 3;
		GameObject JC = null;
		if (FareAmount > 0) JC = (GameObject)UnityEngine.Object.Instantiate(MoneyFading, SpeechPos, Quaternion.identity);
		else JC = (GameObject)UnityEngine.Object.Instantiate(NoMoneyFading, SpeechPos, Quaternion.identity);
		Texture2D MyTexture = (Texture2D)Resources.Load("Numbers/" + FareAmount.ToString(), typeof(Texture2D));
		JC.renderer.material.mainTexture = MyTexture;
		if (MyTexture.width > MyTexture.height) {
			Vector3 scale = JC.transform.localScale;
			scale.x = 0.25f;
			JC.transform.localScale = scale;
			scale = JC.transform.localScale;
			scale.z = .25f * MyTexture.height / MyTexture.width;
			JC.transform.localScale = scale;
		}
		else {
			Vector3 scale = JC.transform.localScale;
			scale.z = 0.25f;
			JC.transform.localScale = scale;
			scale = JC.transform.localScale;
			scale.x = .25f * MyTexture.width / MyTexture.height;
			JC.transform.localScale = scale;
		}
		Vector3 SpeechPos1 = new Vector3();
		SpeechPos1.x = obj.transform.position.x + 2;
		SpeechPos1.z = obj.transform.position.z + 2;
		SpeechPos1.y = obj.transform.position.y + 1;
		GameObject SP = (GameObject)UnityEngine.Object.Instantiate(SpeechText, SpeechPos1, Quaternion.identity);
		int Anglex = 180;
		Vector3 NewEuler = SP.transform.eulerAngles;
		NewEuler.y = Anglex;
		SP.transform.eulerAngles = NewEuler;
		// Picks one of text1 to text10, since Random.Range excludes 11.
		int textno = UnityEngine.Random.Range(1, 11);
		Texture2D SpeechTexture = (Texture2D)Resources.Load("speech2/text"+textno.ToString(), typeof(Texture2D));
		SP.renderer.material.mainTexture = SpeechTexture;
		if (SpeechTexture.width > SpeechTexture.height) {
			Vector3 scale = SP.transform.localScale;
			scale.x = 0.8f;
			SP.transform.localScale = scale;
			scale = SP.transform.localScale;
			scale.z = .8f * SpeechTexture.height / SpeechTexture.width;
			SP.transform.localScale = scale;
		}
		else {
			Vector3 scale = SP.transform.localScale;
			scale.z = 0.8f;
			SP.transform.localScale = scale;
			scale = SP.transform.localScale;
			scale.x = .8f * SpeechTexture.width / SpeechTexture.height;
			SP.transform.localScale = scale;
		}
		UnityEngine.Object.Destroy(SP, 2);
		GS.CustomersDropped++;
	}
	
	/// <summary>
	/// Buys only if money covers GS.FuelCost; then the pickup is removed, the cost is charged and
	/// the indicator's animate flag is set. Without enough money the pickup stays, and a "nomoney"
	/// bubble shows above the player for 2 seconds.
	/// </summary>
	public virtual void  PlayerHitsFuel (GameObject obj){
		if (GS.PlayerMoney >= GS.FuelCost) {
			audio.PlayOneShot(sndFuel);
			UnityEngine.Object.Destroy(obj);
			Vector3 SparkPos = new Vector3();
			SparkPos.x = obj.transform.position.x;
			SparkPos.z = obj.transform.position.z;
			SparkPos.y = 2;
			GameObject S = (GameObject)UnityEngine.Object.Instantiate(FuelSparks, SparkPos, Quaternion.identity);
			Vector3 SparkEuler = S.transform.eulerAngles;
			SparkEuler.y = 0;
			S.transform.eulerAngles = SparkEuler;
			SparkEuler = S.transform.eulerAngles;
			SparkEuler.x = 90;
			S.transform.eulerAngles = SparkEuler;
			UnityEngine.Object.Destroy(S, 1);
			GS.PlayerMoney -= GS.FuelCost;
			FuelIndicatorjs FIjs = (FuelIndicatorjs)GameObject.Find("FuelIndicator").GetComponent("FuelIndicatorjs");
			FIjs.animate = 1;
		}
		else {
			SndPlayerjs.PlayCoin0();
			Vector3 SpeechPos = new Vector3();
			SpeechPos.x = transform.position.x;
			SpeechPos.z = transform.position.z + 2;
			SpeechPos.y = 3;
			GameObject NF = null;
			NF = (GameObject)UnityEngine.Object.Instantiate(SpeechText, SpeechPos, Quaternion.identity);
			Texture2D FuelTexture = (Texture2D)Resources.Load("nomoney", typeof(Texture2D));
			NF.renderer.material.mainTexture = FuelTexture;
			int Anglex = 180;
			Vector3 NewEuler = NF.transform.eulerAngles;
			NewEuler.y = Anglex;
			NF.transform.eulerAngles = NewEuler;
			UnityEngine.Object.Destroy(NF, 2);
			if (FuelTexture.width > FuelTexture.height) {
				Vector3 scale = NF.transform.localScale;
				scale.x = 0.98f;
				NF.transform.localScale = scale;
				scale = NF.transform.localScale;
				scale.z = 0.98f * FuelTexture.height / FuelTexture.width;
				NF.transform.localScale = scale;
			}
			else {
				Vector3 scale = NF.transform.localScale;
				scale.z = 0.98f;
				NF.transform.localScale = scale;
				scale = NF.transform.localScale;
				scale.x = 0.98f * FuelTexture.width / FuelTexture.height;
				NF.transform.localScale = scale;
		}
		}
	}
	
	/// <summary>
	/// Follows the same purchase rule as PlayerHitsFuel, using GS.RepairCost and the repair
	/// indicator.
	/// </summary>
	public virtual void  PlayerHitsRepair (GameObject obj){
		if (GS.PlayerMoney >= GS.RepairCost) {
			audio.PlayOneShot(sndRepair);
			UnityEngine.Object.Destroy(obj);
			Vector3 SparkPos = new Vector3();
			SparkPos.x = obj.transform.position.x;
			SparkPos.z = obj.transform.position.z;
			SparkPos.y = 2;
			GameObject S = (GameObject)UnityEngine.Object.Instantiate(RepairSparks, SparkPos, Quaternion.identity);
			Vector3 SparkEuler = S.transform.eulerAngles;
			SparkEuler.y = 0;
			S.transform.eulerAngles = SparkEuler;
			SparkEuler = S.transform.eulerAngles;
			SparkEuler.x = 90;
			S.transform.eulerAngles = SparkEuler;
			UnityEngine.Object.Destroy(S, 0.5f);
			GS.PlayerMoney -= GS.RepairCost;
			RepairIndicatorjs RIjs = (RepairIndicatorjs)GameObject.Find("RepairIndicator").GetComponent("RepairIndicatorjs");
			RIjs.animate = 1;
		}
		else {
			SndPlayerjs.PlayCoin0();
			Vector3 SpeechPos = new Vector3();
			SpeechPos.x = transform.position.x;
			SpeechPos.z = transform.position.z + 2;
			SpeechPos.y = 3;
			GameObject NF = null;
			NF = (GameObject)UnityEngine.Object.Instantiate(SpeechText, SpeechPos, Quaternion.identity);
			Texture2D RepairTexture = (Texture2D)Resources.Load("nomoney", typeof(Texture2D));
			NF.renderer.material.mainTexture = RepairTexture;
			int Anglex = 180;
			Vector3 NewEuler = NF.transform.eulerAngles;
			NewEuler.y = Anglex;
			NF.transform.eulerAngles = NewEuler;
			UnityEngine.Object.Destroy(NF, 2);
        	if (RepairTexture.width > RepairTexture.height) {
				Vector3 scale = NF.transform.localScale;
				scale.x = 0.98f;
				NF.transform.localScale = scale;
				scale = NF.transform.localScale;
				scale.z = 0.98f * RepairTexture.height / RepairTexture.width;
				NF.transform.localScale = scale;
			}
			else {
				Vector3 scale = NF.transform.localScale;
				scale.z = 0.98f;
				NF.transform.localScale = scale;
				scale = NF.transform.localScale;
				scale.x = 0.98f * RepairTexture.width / RepairTexture.height;
				NF.transform.localScale = scale;
			}
		}
	}
	
	/// <summary>
	/// Every hazard hit costs 1 score point plus a tag-based penalty; for example, pstatictrap1
	/// costs 15 repair and 5 money. Tags containing "enemy" cost a further 15 repair and 10 money
	/// after the switch. Money is floored at 0.
	/// </summary>
	public virtual void  PlayerHitsEnemy (GameObject obj){
		bool found=true;
		string tid = obj.tag;
		if (tid.Contains("wall") || tid.Contains("trap") || tid.Contains("bomb") || tid.Contains("enemy")) 
			sndEnemyHit.Play();
		else 
			return;
		GS.PlayerScore--;
		switch (tid) {
			case "staticwall":
				GS.RepairCurrent -= 5;	
				break;
			case "pstaticwall":
				GS.RepairCurrent -= 10;	
				break;
			case "movingwall":
				GS.RepairCurrent -= 5;	
				break;
			case "pmovingwall":
				GS.RepairCurrent -= 10;	
				break;
			case "dynamicwall":
				GS.RepairCurrent -= 5;	
				break;
			case "statictrap1":
				GS.RepairCurrent -= 10;	
				GS.PlayerMoney -= 5;
				break;
			case "pstatictrap1":
				GS.RepairCurrent -= 15;	
				GS.PlayerMoney -= 5;
				break;
			case "movingtrap1":
				GS.RepairCurrent -= 10;	
				GS.PlayerMoney -= 5;
				break;
			case "bomb":
				GS.RepairCurrent -= 15;	
				GS.PlayerMoney -= 5;
				break;
			case "trackbomb":
				GS.RepairCurrent -= 15;	
				GS.PlayerMoney -= 5;
				break;
		}
		if (tid.Contains("enemy") == found) {
		GS.RepairCurrent -= 15;
		GS.PlayerMoney -= 10;
	}	
		if (GS.PlayerMoney < 0) GS.PlayerMoney = 0;
		MoneyGUIjs MyScript = (MoneyGUIjs)GameObject.Find("MoneyGUI").GetComponent("MoneyGUIjs");
		MyScript.ScreenValue = GS.PlayerMoney + 5;
		// Bombs and enemies are used up by the hit, while walls and traps remain. In every case
		// the vehicle is pushed back 2 units with a lockout of about 0.6 s.
		if (tid.Contains("bomb") || tid.Contains("enemy")) UnityEngine.Object.Destroy(obj); 
		Vector3 SpeechPos = new Vector3();
		SpeechPos.x = obj.transform.position.x;
		SpeechPos.z = obj.transform.position.z;
		SpeechPos.y = 2;
		GameObject DM = (GameObject)UnityEngine.Object.Instantiate(EnemyDecal, SpeechPos, Quaternion.identity);
		UnityEngine.Object.Destroy(DM, 2);  
		TargetPosition = transform.position;
		transform.Translate(Vector3.back * 2);
		PlayerStumble = 4;
	}
	
	/// <summary>
	/// Every 0.15 s while unpaused, it counts down the stumble lockout and advances the vehicle
	/// texture. texno runs 2, 3, 4 and is reset to 0 after frame 4 loads, so the frames cycle
	/// Cabby2, Cabby3, Cabby4, Cabby1.
	/// </summary>
	public virtual IEnumerator Animate (){
		while (true) {
			yield return new WaitForSeconds(0.15f);
			if (GS.GamePaused==0) {
			if (PlayerStumble>0) PlayerStumble--;
			texno += inc;
			String texnostr = null;
			texnostr = texno.ToString();
			renderer.material.mainTexture = (Texture2D)Resources.Load("Cabby/Cabby"+texnostr, typeof(Texture2D));
			if (texno == 4) texno = 0;
		}
		}
	}
	
	/// <summary>
	/// Acts as the one-second game clock. It counts time, clears the per-second gates, decays the
	/// life power-up gate and tries to spawn a time power-up. In timed mode, once time reaches 0 it
	/// pauses, darkens the scene, waits five seconds and then advances the way
	/// TargetCustomersChanged does if the target was met.
	/// </summary>
	public virtual IEnumerator RunTimer (){
		while (true) {
			yield return new WaitForSeconds(1);
			if (GS.GamePaused==0) {
			GS.DemoTime++;
			GS.TimeCurrent -= 1;
			if (NoStartSound>0) NoStartSound--;
			if (UseEngineBooster>0) UseEngineBooster--;
			if (NoSeatTimeCount>0) NoSeatTimeCount--;
			if (ShootTimeCount>0) ShootTimeCount--;
			if (GS.ShowLifePowerUp>0) GS.ShowLifePowerUp--;
			CreateTimePowerup();
			if (GS.TimeCurrent <= 0 && GS.TimedMode == 1) {
				GS.GamePaused = 1;
				GameObject TL = (GameObject)UnityEngine.Object.Instantiate(TimeOverMsg, transform.position, Quaternion.identity);
				UnityEngine.Object.Destroy(TL, 5);
				GameObject.Find("Water").renderer.material.color = Color.black;
				GameObject.Find("TopScene").renderer.material.color = Color.black;
				int waitcount = 0;
				while (waitcount<5) {
					yield return new WaitForSeconds(1);
					waitcount++;
				}
				if (GS.CustomersFerried >= GS.TargetCustomers) {
					GS.PlayerScore += 5;
					GS.UpdateDemoTime();
					if (GS.CurrentLevel == 15) {
						Application.LoadLevel("GameWon");
						yield break;
					}
					else if (GS.CurrentLevel%3 == 0) {
						StartBonusLevel();
						yield break;
					}
					else {
						StartNextLevel();
						yield break;
					}
				}		
				// Reached only when the target was missed, because every success branch ends with
				// yield break.
				GS.UpdateDemoTime();
				Application.LoadLevel("LevelLost");
			}
		}
		}
	}
	
	/// <summary>
	/// Bonus scenes cycle from 1 to 5. BonusLevel 5 becomes 6, wraps to 1, and BonusLevel1 loads.
	/// </summary>
	public virtual void  StartBonusLevel (){
		GS.BonusLevel++;
		if (GS.BonusLevel == 6) GS.BonusLevel = 1;
		Application.LoadLevel("BonusLevel" + GS.BonusLevel.ToString());
	}
	
	/// <summary>
	/// Resets the per-level values before loading the Level scene. The cap on waiting customers is
	/// MaxSeats plus 2, at most 5: 2 seats give 4, and 4 seats give 5.
	/// </summary>
	public virtual void  StartNextLevel (){
		GS.CurrentLevel = GS.CurrentLevel + 1;
		GS.PlayerRotateSpeed = GS.PlayerMoveSpeed/3;
		GS.GamePaused = 1;
		GS.LevelSetup = 0;
		GS.FuelCurrent = GS.FuelMax;
		GS.RepairCurrent = GS.RepairMax;
		GS.ShowMoneyPowerUp = 0;
		GS.ShowLifePowerUp= 0;
		GS.ShowTimePowerUp= 0;
		GS.ShowKillPowerUp= 0;
		GS.ShowHammerPowerUp = 0;
		GS.CustomersCreated = 0;
		GS.CustomersPicked = 0;
		GS.CustomersNotPicked = 0;
		GS.CustomersDropped = 0;
		GS.CustomersNotDropped = 0;
		GS.CustomersZeroPayment = 0;
		GS.EnemiesCreated = 0;
		GS.EnemiesKilled = 0;
		GS.SetLevelTarget();
		GS.CustomersFerried = 0;
		GS.CustomerWaitTime = GS.CustomerDeliveryTime + 3;
		GS.MaxWaitingCustomer = GS.MaxSeats + 2;
		if (GS.MaxWaitingCustomer > 5) GS.MaxWaitingCustomer = 5;
		GS.WaitingCustomerCount = 0;
		GS.BuyMannaButtonVisible = 0;
		GS.TimeCurrent = GS.TimeMax;
		Application.LoadLevel("Level");
	}
	
	/// <summary>
	/// Spawns at most one time power-up per level; StartNextLevel resets the flag. It applies only
	/// from level 5, and only when less than a third of the time is left and fewer than half the
	/// target has been ferried. It spawns for certain when fewer than 3 customers went undelivered,
	/// otherwise for 16 of 99 rolls.
	/// </summary>
	public virtual void  CreateTimePowerup (){
		if (GS.ShowTimePowerUp == 1 ) return;
		if (GS.CurrentLevel < 5) return;
		if (GS.TimeCurrent < GS.TimeMax/3 && GS.CustomersFerried < GS.TargetCustomers/2) {
			int create = 0;
			if (GS.CustomersNotDropped < 3) create = 1;
			else if (UnityEngine.Random.Range(1,100)%6==0) create = 1;
			if (create == 1) { 
				Vector3 pos = new Vector3();
				pos.x = UnityEngine.Random.Range(-31, 31);
				pos.z = UnityEngine.Random.Range(-18, 2);
				pos.y = 3;
				GameObject T = (GameObject)UnityEngine.Object.Instantiate(PowerupTime, pos, Quaternion.identity);
				UnityEngine.Object.Destroy(T, 5);
				GS.ShowTimePowerUp = 1;
				SndPlayerjs.PlayPowerup();
			}
		}
	}
	
	/// <summary>
	/// Every 1 to 3 whole seconds while unpaused, it adds a customer unless GS.WaitingCustomerCount
	/// has already reached GS.MaxWaitingCustomer.
	/// </summary>
	public virtual IEnumerator CreateCustomer (){
		while (true) {
			int waittime = UnityEngine.Random.Range(1, 4);
			yield return new WaitForSeconds(waittime); 
			if (GS.GamePaused==0) {
			if (GS.WaitingCustomerCount < GS.MaxWaitingCustomer) {
				CreateaCustomer();
	        }
		}
	    }
	}
	
	/// <summary>
	/// Draws a type id from 1 to 49 that no live customer has, redrawing on any match. This keeps
	/// ids unique, which TakeCustomerIn relies on when it copies a typeid into a seat.
	/// </summary>
	public virtual void  CreateaCustomer (){
		GameObject c = null;
		GS.CustomersCreated++;
		int ii = 0;
		while (ii == 0) {
			ii = UnityEngine.Random.Range(1,50);
			System.Collections.IEnumerator iterator = ((System.Collections.IEnumerable)GameObject.FindGameObjectsWithTag("customer")).GetEnumerator();
			while (iterator.MoveNext()) {
				object item = iterator.Current;
	            if (!(item is GameObject)) item = RuntimeServices.Coerce(item, typeof(GameObject));
				c = (GameObject)item;
				Customerjs xx = (Customerjs)c.GetComponent("Customerjs");
				if (ii == xx.typeid) {
					ii = 0;
					break;
				}
		    }
	    }
		//The code below is to stop 2 customers being created in 2 locations on top of each other 
		float posx = 0;
		float posz = 0;
		int cnt2 = 0;
		// A spot is accepted only if it is at least 4 away in x and 2 away in z from every
		// customer. Any closer customer resets the spot and counts a retry. After 51 rejections,
		// the next drawn spot is used without a check.
		while (posx==0 && posz==0) {
			posx = UnityEngine.Random.Range(GS.CustomerMinX,GS.CustomerMaxX);
			posz = UnityEngine.Random.Range(GS.CustomerMinZ,GS.CustomerMaxZ); 
			if (cnt2 > 50) break; //this stops an endless loop
			System.Collections.IEnumerator iterator = ((System.Collections.IEnumerable)GameObject.FindGameObjectsWithTag("customer")).GetEnumerator();
			GameObject c2;
			while (iterator.MoveNext()) {
				object item = iterator.Current;
	            if (!(item is GameObject)) item = RuntimeServices.Coerce(item, typeof(GameObject));
				c2 = (GameObject)item;
				float how_far_apart_x = Mathf.Abs(posx-c2.transform.position.x);
				float how_far_apart_z = Mathf.Abs(posz-c2.transform.position.z);
				if (how_far_apart_x>=4 && how_far_apart_z>=2) continue;
				else {
					posx = 0;
					posz = 0;
					cnt2++;
					break;
				}
			    }
	    }
		String typeasstring = ii.ToString();
		Vector3 NewPos = new Vector3();
		NewPos.x = posx;
		NewPos.z = posz;
		NewPos.y = 2;
		// The customer is sized by the aspect rule with base 0.75.
		GameObject kk = (GameObject)UnityEngine.Object.Instantiate(Customer, NewPos, Quaternion.identity);
		Texture2D MyTexture = (Texture2D)Resources.Load("Customer/Fish"+typeasstring, typeof(Texture2D));
		if (MyTexture.width > MyTexture.height) {
			Vector3 scale = kk.transform.localScale;
			scale.x = 0.75f;
			kk.transform.localScale = scale;
			scale = kk.transform.localScale;
			scale.z = .75f * MyTexture.height / MyTexture.width;
			kk.transform.localScale = scale;
		}
		else {
			Vector3 scale = kk.transform.localScale;
			scale.z = 0.75f;
			kk.transform.localScale = scale;
			scale = kk.transform.localScale;
			scale.x = .75f * MyTexture.width / MyTexture.height;
			kk.transform.localScale = scale;
		}
		kk.renderer.material.mainTexture = MyTexture;
		Customerjs T = (Customerjs)kk.GetComponent("Customerjs");
		T.typeid = ii;
		// TakeCustomerIn decrements this count when the customer boards.
		GS.WaitingCustomerCount++;
	}
	
	/// <summary>
	/// Handles the four seat objects. Seats up to GS.MaxSeats are shown with the empty-seat
	/// texture, and the rest are hidden.
	/// </summary>
	public virtual void  SetCustomerSeats (){
		int i = 1;
		
		for (; i < 5; i++) { 
		    if (i <= GS.MaxSeats) {
				GameObject SeatFading = GameObject.Find("Seat" + i.ToString());
				SeatFading.renderer.enabled = true;
				SeatFading.renderer.material.mainTexture = (Texture2D)Resources.Load("CustomerRnd/Fish0", typeof(Texture2D));
			}
			else GameObject.Find("Seat" + i.ToString()).renderer.enabled=false;
		}
	}
}
