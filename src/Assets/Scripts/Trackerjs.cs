/*
 * Homing object. Each frame it turns a tenth of the way toward Dest, moves 20 units per second
 * forward, and pulses its scale. A coroutine drops a BoosterTrail copy every 0.08 s. The object
 * removes itself on entering a collider tagged custdest. With no Dest it stays still but still
 * leaves a trail.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Trackerjs : MonoBehaviour
{
	public GameObject BoosterTrail;
	public GameObject Dest;
	public int modecount;

	public virtual void Start()
	{
		StartCoroutine(CreateBooster());
	}

	public virtual void Update()
	{
		Vector3 scale;
		if (Dest == null)
		{
			return;
		}
		Vector3 pos = Dest.transform.position;
		Quaternion rotation = Quaternion.LookRotation(pos - transform.position);
		// A fixed 0.1 Slerp per frame makes the turn speed depend on the frame rate.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, 0.1f);
		transform.Translate(Vector3.forward * 20 * Time.deltaTime);
		modecount++;
		// Twenty-frame cycle: 9 frames shrink by 0.01 and 11 frames grow, a net gain of 0.02 per
		// cycle.
		if (modecount < 10)
		{
			scale = transform.localScale;
			scale.x = transform.localScale.x - 0.01f;
			transform.localScale = scale;
			scale = transform.localScale;
			scale.z = transform.localScale.z - 0.01f;
			transform.localScale = scale;
		}
		else
		{
			scale = transform.localScale;
			scale.x = transform.localScale.x + 0.01f;
			transform.localScale = scale;
			scale = transform.localScale;
			scale.z = transform.localScale.z + 0.01f;
			transform.localScale = scale;
		}
		if (modecount == 20)
		{
			modecount = 0;
		}
	}

	public virtual IEnumerator CreateBooster()
	{
		for (;;)
		{
			yield return new WaitForSeconds(0.08f);
			GameObject ED = (GameObject)UnityEngine.Object.Instantiate(BoosterTrail, transform.position, transform.rotation);
			// Each trail copy lives 0.7 s, so roughly eight or nine exist at once.
			UnityEngine.Object.Destroy(ED, 0.7f);
		}
	}

	public virtual void OnTriggerEnter(Collider myTrigger)
	{
		GameObject myObject = myTrigger.gameObject;
		if (myObject.tag == "custdest")
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
