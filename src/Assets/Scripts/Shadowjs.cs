/*
 * Runs a timed matching round. The shadow shows a random fish texture, identified by typeid, and
 * the player moves it along z with the arrow keys to meet customers that spawn each second at x
 * 27, alternating between two rows. Touching a customer destroys that customer and shows a speech
 * bubble. A matching typeid earns one unit of money, and any touch starts ChangeShadow to pick a
 * new fish. The coroutines launched in Start run side by side and coordinate through
 * GS.GamePaused, while RunTimer counts 60 unpaused seconds before loading LevelWon. ChangingShadow
 * and the disabled collider hold off movement and hits while the shadow regrows.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityScript;
using UnityScript.Lang;
using UnityObject = UnityEngine.Object;

[System.Serializable]
public class Shadowjs : MonoBehaviour {
	public int typeid;
	public GameObject SpeechText;
	public int down;
	public GameObject Customer;
	public int Count;
	public int mode;
	public int Row;
	public int ChangingShadow;
	public GameObject TimeOverMsg;
	public Shadowjs() {
	}
	public virtual void Start() {
		// RunTimer adds one to DemoTime for each unpaused second of this round.
		GS.DemoTime = 0;
		var aa = ((MoneyGUIjs)(GameObject.Find("MoneyGUI").GetComponent("MoneyGUIjs")));
		aa.ScreenValue = GS.PlayerMoney;
		UnityObject.Destroy(GameObject.Find("Hint"), 8);
		// The first shadow appears through the same shrink-and-grow sequence used after each hit.
		this.StartCoroutine(this.ChangeShadow());
		GS.TimeMax = 60;
		GS.TimeCurrent = GS.TimeMax;
		this.StartCoroutine(this.RunTimer());
		this.StartCoroutine(this.CreateCustomers());
		// Difficulty above 2 uses the slower pulse that also rocks back and forth. Lower levels
		// use the faster pulse that keeps turning one way.
		if (GS.DifficultyLevel > 2) {
			this.StartCoroutine(this.Animate1());
		}
		else {
			this.StartCoroutine(this.Animate2());
		}
	}
	public virtual void Update() {
		// While paused, the Escape check and movement are skipped as well.
		if (GS.GamePaused == 1) {
			return;
		}
		if (Input.GetKeyDown(KeyCode.Escape)) {
			GS.GamePaused = 1;
			GameObject.Find("MenuScreen").renderer.enabled = true;
			GameObject.Find("btnPlay").renderer.enabled = true;
			GameObject.Find("btnQuit").renderer.enabled = true;
			GameObject.Find("MenuScreen").collider.enabled = true;
			GameObject.Find("btnPlay").collider.enabled = true;
			GameObject.Find("btnQuit").collider.enabled = true;
			GameObject.Find("TipBox").renderer.enabled = true;
		}
		// Movement is locked while ChangeShadow is resizing the shadow.
		if (this.ChangingShadow == 1) {
			return;
		}
		if (Input.GetKey(KeyCode.UpArrow)) {
			// The clamp runs before the move, so z can pass 5 by one frame's step before it is
			// pulled back. At 60 frames per second that step is 0.25.
			if (!(this.transform.position.z <= 5)) {
				var clamped = this.transform.position;
				clamped.z = 5;
				this.transform.position = clamped;
			}
			var moved = this.transform.position;
			moved.z = this.transform.position.z + (15 * Time.deltaTime);
			this.transform.position = moved;
		}
		if (Input.GetKey(KeyCode.DownArrow)) {
			if (!(this.transform.position.z >= -16)) {
				var clamped = this.transform.position;
				clamped.z = -16;
				this.transform.position = clamped;
			}
			var moved = this.transform.position;
			moved.z = this.transform.position.z - (15 * Time.deltaTime);
			this.transform.position = moved;
		}
	}
	public virtual void OnMouseDown() {
	}
	/// <summary>
	/// The one-second wait keeps ticking while paused; only the spawn itself is skipped.
	/// </summary>
	public virtual IEnumerator CreateCustomers() {
		while (true) {
			yield return new WaitForSeconds(1);
			if (GS.GamePaused == 0) {
				this.CreateaCustomer();
			}
		}
	}
	/// <summary>
	/// The new shadow and the z reset at the end run for any trigger, whatever its tag. Only
	/// objects tagged customer are scored and destroyed.
	/// </summary>
	public virtual void OnTriggerEnter(Collider myTrigger) {
		var hittedGO = myTrigger.gameObject;
		print(hittedGO.tag);
		var sc = ((CustomerForShadowjs)(hittedGO.GetComponent(typeof(CustomerForShadowjs))));
		if (hittedGO.tag == "customer") {
			var pos = new Vector3();
			pos.x = this.transform.position.x;
			// The bubble sits 2 units ahead of the shadow in z, at height 3.
			pos.z = this.transform.position.z + 2;
			pos.y = 3;
			var go = ((GameObject)(null));
			var speechtex = ((string)(null));
			if (this.typeid == sc.typeid) {
				++GS.PlayerMoney;
				speechtex = "speech2/text2";
			}
			else {
				speechtex = "speech3/text2";
			}
			UnityObject.Destroy(hittedGO);
			go = ((GameObject)(UnityObject.Instantiate(this.SpeechText, pos, Quaternion.identity)));
			var angles = go.transform.eulerAngles;
			angles.y = 180;
			go.transform.eulerAngles = angles;
			var resmat = ((Texture2D)(Resources.Load(speechtex, typeof(Texture2D))));
			go.renderer.material.mainTexture = resmat;
			// The longer side of the bubble is set to 0.8 and the other in proportion. For
			// example, a 200 by 100 texture gives 0.8 by 0.4.
			if ((resmat).width > (resmat).height) {
				var scaleX = go.transform.localScale;
				scaleX.x = 0.8f;
				go.transform.localScale = scaleX;
				var scaleZ = go.transform.localScale;
				scaleZ.z = (0.8f * (resmat).height / (resmat).width);
				go.transform.localScale = scaleZ;
			}
			else {
				var scaleZ = go.transform.localScale;
				scaleZ.z = 0.8f;
				go.transform.localScale = scaleZ;
				var scaleX = go.transform.localScale;
				scaleX.x = (0.8f * (resmat).width / (resmat).height);
				go.transform.localScale = scaleX;
			}
			// The bubble is removed after 2 seconds.
			UnityObject.Destroy(go, 2);
		}
		this.StartCoroutine(this.ChangeShadow());
		var shadowPosition = this.transform.position;
		shadowPosition.z = -5.5f;
		this.transform.position = shadowPosition;
	}
	/// <summary>
	/// Picks a fish number from 1 to 49 (the integer Range excludes its upper bound). A roll of
	/// Range(1, 1000) divisible by 5 forces a match with the shadow; 199 of the 999 values are,
	/// roughly one in five. The eighth spawn since the last match is also forced to match, and any
	/// match, forced or random, restarts that count.
	/// </summary>
	public virtual void CreateaCustomer() {
		var custexno = 0;
		++this.Count;
		custexno = UnityEngine.Random.Range(1, 50);
		if ((UnityEngine.Random.Range(1, 1000) % 5) == 0) {
			custexno = this.typeid;
		}
		if (this.Count == 8) {
			custexno = this.typeid;
		}
		if (custexno == this.typeid) {
			this.Count = 0;
		}
		var startx = 27;
		var z = -16;
		// Rows alternate between z -16, the lower movement limit, and z 4.
		if (this.Row == 0) {
			z = -16;
			this.Row = 1;
		}
		else {
			z = 4;
			this.Row = 0;
		}
		var texnostr = (custexno).ToString();
		var pos = new Vector3();
		pos.x = startx;
		pos.z = z;
		pos.y = 3;
		var go = ((GameObject)(UnityObject.Instantiate(this.Customer, pos, Quaternion.identity)));
		var resmat = ((Texture2D)(Resources.Load("Customer/Fish" + texnostr, typeof(Texture2D))));
		// Sets the longer side to 12 and the other in proportion. For example, a 300 by 150
		// texture gives 12 by 6.
		if ((resmat).width > (resmat).height) {
			var scaleX = go.transform.localScale;
			scaleX.x = 12;
			go.transform.localScale = scaleX;
			var scaleZ = go.transform.localScale;
			scaleZ.z = (12 * (resmat).height / (resmat).width);
			go.transform.localScale = scaleZ;
		}
		else {
			var scaleZ = go.transform.localScale;
			scaleZ.z = 12;
			go.transform.localScale = scaleZ;
			var scaleX = go.transform.localScale;
			scaleX.x = (12 * (resmat).width / (resmat).height);
			go.transform.localScale = scaleX;
		}
		go.renderer.material.mainTexture = resmat;
		var angles = go.transform.eulerAngles;
		angles.y = 180;
		go.transform.eulerAngles = angles;
		// This typeid is what OnTriggerEnter compares with the shadow's own typeid.
		var cust = ((CustomerForShadowjs)(go.GetComponent("CustomerForShadowjs")));
		cust.typeid = custexno;
	}
	/// <summary>
	/// With the collider off so no hits register, picks a random fish from 1 to 49 and sizes the
	/// shadow like a customer. It shrinks the shadow to a tenth and grows it by 1.2 eleven times,
	/// 0.1 seconds apart, which is about 7.43 times and reaches roughly 0.74 of full size. It then
	/// snaps to the saved full size. typeid and Count change only at the end.
	/// </summary>
	public virtual IEnumerator ChangeShadow() {
		this.ChangingShadow = 1;
		this.collider.enabled = false;
		var custexno = 0;
		custexno = UnityEngine.Random.Range(1, 50);
		var texnostr = (custexno).ToString();
		var resmat = ((Texture2D)(Resources.Load("Customer/Fish" + texnostr, typeof(Texture2D))));
		if ((resmat).width > (resmat).height) {
			var scaleX = this.transform.localScale;
			scaleX.x = 12;
			this.transform.localScale = scaleX;
			var scaleZ = this.transform.localScale;
			scaleZ.z = (12 * (resmat).height / (resmat).width);
			this.transform.localScale = scaleZ;
		}
		else {
			var scaleZ = this.transform.localScale;
			scaleZ.z = 12;
			this.transform.localScale = scaleZ;
			var scaleX = this.transform.localScale;
			scaleX.x = (12 * (resmat).width / (resmat).height);
			this.transform.localScale = scaleX;
		}
		var position = this.transform.position;
		position.z = -5.5f;
		this.transform.position = position;
		var sx = this.transform.localScale.x;
		var sz = this.transform.localScale.z;
		this.renderer.material.mainTexture = resmat;
		var shrunkX = this.transform.localScale;
		shrunkX.x = (this.transform.localScale.x / 10);
		this.transform.localScale = shrunkX;
		var shrunkZ = this.transform.localScale;
		shrunkZ.z = (this.transform.localScale.z / 10);
		this.transform.localScale = shrunkZ;
		var i = 0;
		for (; i <= 10; ++i) {
			yield return new WaitForSeconds(0.1f);
			var grownX = this.transform.localScale;
			grownX.x = (this.transform.localScale.x * 1.2f);
			this.transform.localScale = grownX;
			var grownZ = this.transform.localScale;
			grownZ.z = (this.transform.localScale.z * 1.2f);
			this.transform.localScale = grownZ;
		}
		var restoredX = this.transform.localScale;
		restoredX.x = sx;
		this.transform.localScale = restoredX;
		var restoredZ = this.transform.localScale;
		restoredZ.z = sz;
		this.transform.localScale = restoredZ;
		// Resetting Count restarts the forced-match countdown for the new fish.
		this.Count = 0;
		this.typeid = custexno;
		this.collider.enabled = true;
		this.ChangingShadow = 0;
	}
	/// <summary>
	/// Every 0.1 seconds while unpaused: ticks 1 to 5 shrink x and z by 0.01 and turn one way, and
	/// ticks 6 to 10 grow them back and turn the other way. The size therefore returns to its start
	/// after each one-second cycle.
	/// </summary>
	public virtual IEnumerator Animate1() {
		var modecount = 0;
		while (true) {
			yield return new WaitForSeconds(0.1f);
			if (GS.GamePaused == 0) {
				++modecount;
				if (modecount < 6) {
					var scaleX = this.transform.localScale;
					scaleX.x = (this.transform.localScale.x - 0.01f);
					this.transform.localScale = scaleX;
					var scaleZ = this.transform.localScale;
					scaleZ.z = (this.transform.localScale.z - 0.01f);
					this.transform.localScale = scaleZ;
					this.transform.RotateAroundLocal(Vector3.up, 0.05f);
				}
				else {
					var scaleX = this.transform.localScale;
					scaleX.x = (this.transform.localScale.x + 0.01f);
					this.transform.localScale = scaleX;
					var scaleZ = this.transform.localScale;
					scaleZ.z = (this.transform.localScale.z + 0.01f);
					this.transform.localScale = scaleZ;
					this.transform.RotateAroundLocal(Vector3.down, 0.05f);
				}
				if (modecount == 10) {
					modecount = 0;
				}
				if (this.mode == 0) {
					this.mode = 1;
				}
				else {
					this.mode = 0;
				}
			}
		}
	}
	/// <summary>
	/// Runs the same size pulse at twice the rate, with a 0.5 second cycle, but keeps turning in
	/// one direction.
	/// </summary>
	public virtual IEnumerator Animate2() {
		var modecount = 0;
		while (true) {
			yield return new WaitForSeconds(0.05f);
			if (GS.GamePaused == 0) {
				++modecount;
				if (modecount < 6) {
					var scaleX = this.transform.localScale;
					scaleX.x = (this.transform.localScale.x - 0.01f);
					this.transform.localScale = scaleX;
					var scaleZ = this.transform.localScale;
					scaleZ.z = (this.transform.localScale.z - 0.01f);
					this.transform.localScale = scaleZ;
				}
				else {
					var scaleX = this.transform.localScale;
					scaleX.x = (this.transform.localScale.x + 0.01f);
					this.transform.localScale = scaleX;
					var scaleZ = this.transform.localScale;
					scaleZ.z = (this.transform.localScale.z + 0.01f);
					this.transform.localScale = scaleZ;
				}
				this.transform.RotateAroundLocal(Vector3.up, 0.05f);
				if (modecount == 10) {
					modecount = 0;
				}
				if (this.mode == 0) {
					this.mode = 1;
				}
				else {
					this.mode = 0;
				}
			}
		}
	}
	/// <summary>
	/// Each unpaused second adds to DemoTime and takes one from TimeCurrent. At zero it pauses the
	/// game, which halts spawning and movement. It shows TimeOverMsg at the shadow for 5 seconds,
	/// darkens Water and TopScene, and calls GS.UpdateDemoTime before loading LevelWon.
	/// </summary>
	public virtual IEnumerator RunTimer() {
		while (true) {
			yield return new WaitForSeconds(1);
			if (GS.GamePaused == 0) {
				++GS.DemoTime;
				GS.TimeCurrent -= 1;
				if (!(GS.TimeCurrent > 0)) {
					GS.GamePaused = 1;
					var TA = ((GameObject)(UnityObject.Instantiate(this.TimeOverMsg, this.transform.position, Quaternion.identity)));
					UnityObject.Destroy(TA, 5);
					GameObject.Find("Water").renderer.material.color = Color.black;
					GameObject.Find("TopScene").renderer.material.color = Color.black;
					var waitcount = 0;
					GS.UpdateDemoTime();
					// These waits do not check GamePaused, so the countdown to LevelWon runs even
					// though the game has just been paused.
					while (waitcount < 5) {
						yield return new WaitForSeconds(1);
						++waitcount;
					}
					Application.LoadLevel("LevelWon");
				}
			}
		}
	}
	public virtual void Main() {
	}
}
