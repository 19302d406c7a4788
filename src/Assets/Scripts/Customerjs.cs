/*
 * Animates one customer's life: Start saves the original scale and shrinks the object to a tenth
 * in x and z, and Animate then grows it back, shows a random speech bubble with a matching sound,
 * and waits. During the wait it wobbles, drifts and finally shrinks. If it is still waiting after
 * 80 unpaused ticks, it hides itself, tags itself "dead", and updates shared GS counters and money
 * before being destroyed. GS.CustomerxMove and GS.CustomerzMove, indexed by typeid, set the drift
 * and bubble offset.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Customerjs : MonoBehaviour
{
    /// <summary>
    /// Index into GS.CustomerxMove and GS.CustomerzMove; it must be within those arrays' bounds.
    /// </summary>
    public int typeid;
    /// <summary>
    /// Flips between 0 and 1 on every unpaused tick of the waiting loop.
    /// </summary>
    public int mode;
	public float orgscalex;
	public float orgscalez;
	public float orglocx;
    public GameObject DestroySparkle;
    public GameObject SpeechText;
	/// <summary>
	/// Not read or written in this class.
	/// </summary>
	public int AlreadyHit;
	public AudioClip sndCustomerAppear1;
	public AudioClip sndCustomerAppear2;
	public AudioClip sndCustomerAppear3;
	public AudioClip sndCustomerAppear4;
	public AudioClip sndCustomerAppear5;
	public AudioClip sndCustomerAppear6;
	public AudioClip sndCustomerAppear7;
	public AudioClip sndCustomerAppear8;
	public AudioClip sndCustomerAppear9;
	public AudioClip sndCustomerAppear10;
	public AudioClip sndCustomerAppear11;
	public AudioClip sndCustomerBad;
	
	public virtual void Start ()
	{
		//Set originsl position
		orglocx = transform.position.x;

		//Shrink the Clone
		orgscalex = this.transform.localScale.x;
		// The original x and z scales are kept so Animate can restore them exactly after the
		// growth loop.
		orgscalez = this.transform.localScale.z;
		this.transform.localScale = new Vector3(this.transform.localScale.x * 0.1f, this.transform.localScale.y, this.transform.localScale.z);
		this.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z * 0.1f);
		//Start the Gradual alive animation
		StartCoroutine(Animate());
	}
	
	public virtual IEnumerator Animate()
	{
		// Ten steps of x1.2 from a tenth of the scale only reach 0.1 x 1.2^10 ≈ 0.62 of the
		// original, so the scale is set back to orgscalex and orgscalez afterwards. This loop and
		// the bubble setup ignore GS.GamePaused.
		for (int count = 0; count < 10; count++)
		{
			yield return new WaitForSeconds(0.05f);
		    this.transform.localScale = new Vector3(this.transform.localScale.x * 1.2f, this.transform.localScale.y, this.transform.localScale.z);
			this.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z * 1.2f);
			transform.RotateAroundLocal(Vector3.up, 0.05f);
		}
		this.transform.localScale = new Vector3(orgscalex, this.transform.localScale.y, this.transform.localScale.z);
		this.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, orgscalez);
		// A fixed yaw of 180 replaces the small rotations added during growth.
		this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, 180, this.transform.eulerAngles.z);
		// The collider is enabled only here, once the grow-in has finished.
		this.collider.enabled = true;
		//Add Speech Text Instantiate for random speech
		Vector3 NewPosition = new Vector3();
		// The bubble sits 2 units further along the customer's x drift direction, 2 up in z and 1
		// up in y.
		NewPosition.x = this.transform.position.x + GS.CustomerxMove[typeid] * 2;
		NewPosition.z = this.transform.position.z + 2;
		NewPosition.y = this.transform.position.y + 1;
		GameObject NewSpeechText = (GameObject) Instantiate(SpeechText, NewPosition, Quaternion.identity);
		NewSpeechText.transform.eulerAngles = new Vector3(NewSpeechText.transform.eulerAngles.x, 180, NewSpeechText.transform.eulerAngles.z);
		// Integer bounds give 1 to 10, which picks both the sound clip and the "speech1/textN"
		// texture.
		int speech = Random.Range(1,11);
		int speechSound = speech;
		if (speechSound == 1)
		{
			audio.PlayOneShot(sndCustomerAppear1);
		}
		else if (speechSound == 2)
		{
			audio.PlayOneShot(sndCustomerAppear2);
		}
		else if (speechSound == 3)
		{
			audio.PlayOneShot(sndCustomerAppear3);
		}
		else if (speechSound == 4)
		{
			audio.PlayOneShot(sndCustomerAppear4);
		}
		else if (speechSound == 5)
		{
			audio.PlayOneShot(sndCustomerAppear5);
		}
		else if (speechSound == 6)
		{
			audio.PlayOneShot(sndCustomerAppear6);
		}
		else if (speechSound == 7)
		{
			audio.PlayOneShot(sndCustomerAppear7);
		}
		else if (speechSound == 8)
		{
			audio.PlayOneShot(sndCustomerAppear8);
		}
		else if (speechSound == 9)
		{
			audio.PlayOneShot(sndCustomerAppear9);
		}
		else if (speechSound == 10)
		{
			audio.PlayOneShot(sndCustomerAppear10);
		}
		else if (speechSound == 11)
		{
			audio.PlayOneShot(sndCustomerAppear11);
		}

		Texture2D speechImage = (Texture2D) Resources.Load("speech1/text" + speech , typeof(Texture2D));
		NewSpeechText.renderer.material.mainTexture = speechImage;
		//Make the scale of the speechtext depepnding on the size of the texture
		if (speechImage.width > speechImage.height)
		{
			NewSpeechText.transform.localScale = new Vector3(0.8f, NewSpeechText.transform.localScale.y, NewSpeechText.transform.localScale.z);
			NewSpeechText.transform.localScale = new Vector3(NewSpeechText.transform.localScale.x, NewSpeechText.transform.localScale.y, 0.8f * speechImage.height / speechImage.width);
		}
		else
		{
			NewSpeechText.transform.localScale = new Vector3(NewSpeechText.transform.localScale.x, NewSpeechText.transform.localScale.y, 0.8f);
			NewSpeechText.transform.localScale = new Vector3(0.8f * speechImage.width / speechImage.height, NewSpeechText.transform.localScale.y, NewSpeechText.transform.localScale.z);
		}
		Destroy (NewSpeechText, 2);
		

		//Start the Gradual Death animation
		int timecount = 0;
		int randomizer = 0;

		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			if (GS.GamePaused == 0)
			{
				randomizer++;
				timecount++;
				// The timeout branch runs on the 80th tick and then breaks, which ends the
				// coroutine.
				if (timecount >= 80)
				{
					audio.PlayOneShot( sndCustomerBad , 0.5f);
					
					// Hiding the renderer and changing the tag take effect at once, while the
					// object itself is removed 2 seconds later.
					this.renderer.enabled = false;
					this.gameObject.tag = "dead";

					Destroy(this.gameObject,2);
					//If customer times out, increase the Not picked count to penalize
					GS.CustomersNotPicked++;

					//Reduce the Waiting count for Auto Drive
					GS.WaitingCustomerCount--;

					// The sparkle is placed at the customer's current, possibly drifted, position,
					// but the second bubble reuses NewPosition computed at appearance.
					GameObject DestSplash = (GameObject) Instantiate(DestroySparkle, this.transform.position, Quaternion.identity);
					Destroy(DestSplash ,2);

					GameObject NewSpeechText2 = (GameObject) Instantiate(SpeechText, NewPosition, Quaternion.identity);
					NewSpeechText2.transform.eulerAngles = new Vector3(NewSpeechText2.transform.eulerAngles.x, 180, NewSpeechText2.transform.eulerAngles.z);
					int speech2 = Random.Range(1,11);
					// Picks the texture from the "speech3" folder with the same 1 to 10 range and
					// the same aspect scaling as the first bubble.
					Texture2D speechImage2 = (Texture2D) Resources.Load("speech3/text" + speech2 , typeof(Texture2D));
					NewSpeechText2.renderer.material.mainTexture = speechImage2;
					if (speechImage2.width > speechImage2.height)
					{
						NewSpeechText2.transform.localScale = new Vector3(0.8f, NewSpeechText2.transform.localScale.y, NewSpeechText2.transform.localScale.z);
						NewSpeechText2.transform.localScale = new Vector3(NewSpeechText2.transform.localScale.x, NewSpeechText2.transform.localScale.y, 0.8f * speechImage2.height / speechImage2.width);
					}
					else
					{
						NewSpeechText2.transform.localScale = new Vector3(NewSpeechText2.transform.localScale.x, NewSpeechText2.transform.localScale.y, 0.8f);
						NewSpeechText2.transform.localScale = new Vector3(0.8f * speechImage2.width / speechImage2.height, NewSpeechText2.transform.localScale.y, NewSpeechText2.transform.localScale.z);
					}

					Destroy (NewSpeechText2, 2);
					
					// Money is deducted only at difficulty levels below 2, and it is clamped so it
					// never goes negative.
					if (GS.DifficultyLevel < 2)
					{
						GS.PlayerMoney = GS.PlayerMoney - GS.NoPickupPenalty;
						if (GS.PlayerMoney < 0)
							GS.PlayerMoney = 0;
					}
					
					break;
				}
				// On ticks 61 to 79 the x and z scales shrink by 10% each; 19 such steps leave
				// about 0.9^19 ≈ 0.14 of the size.
				if (timecount > 60)
				{
					this.transform.localScale = new Vector3(this.transform.localScale.x * 0.9f, this.transform.localScale.y, this.transform.localScale.z);
					this.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z * 0.9f);
				}
				// randomizer runs 1 to 10 and resets: on ticks 1 to 5 the customer shrinks by 0.01
				// and turns one way, on ticks 6 to 10 it grows by 0.01 and turns back, so the
				// additive changes cancel over each cycle.
				if (randomizer < 6)
				{
					this.transform.localScale = new Vector3(this.transform.localScale.x - 0.01f, this.transform.localScale.y, this.transform.localScale.z);
					this.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z - 0.01f);
					transform.RotateAroundLocal(Vector3.up, 0.05f);
				}
				else
				{
					this.transform.localScale = new Vector3(this.transform.localScale.x + 0.01f, this.transform.localScale.y, this.transform.localScale.z);
					this.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z + 0.01f);
					transform.RotateAroundLocal(Vector3.down, 0.05f);
					
				}
				// The drift is 0.1 times the per-type speed per tick, and it is clamped to x
				// between -29 and 29 and z between -18 and 4.
				this.transform.position = new Vector3(this.transform.position.x + GS.CustomerxMove[typeid] * 0.1f, this.transform.position.y, this.transform.position.z);
				this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + GS.CustomerzMove[typeid] * 0.1f);
				if (this.transform.position.z < -18)
				{
					this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, -18);
				}
				if (this.transform.position.z > 4)
				{
					this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 4);
				}
				if (this.transform.position.x < -29)
				{
					this.transform.position = new Vector3(-29, this.transform.position.y, this.transform.position.z);
				}
				if (this.transform.position.x > 29)
				{
					this.transform.position = new Vector3(29, this.transform.position.y, this.transform.position.z);
				}					
				if (randomizer == 10) randomizer = 0;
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
}
