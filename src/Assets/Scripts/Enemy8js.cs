/*
 * Runs an enemy that spawns at x = -28 or 28, drifts up and down in z, sways sideways and fires a
 * pair of missiles every 2 seconds. Start picks the side, the facing sprite set in TexT and Dirx
 * together. Update moves it only along z between -19 and 5. The Animate coroutine ticks every 0.1
 * seconds while GS.GamePaused is 0; it swaps frames, sways the enemy and shoots.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class Enemy8js : MonoBehaviour
{
	public int id = 0;
	public float Dirx = 0;
	public float Dirz = 0;
	public GameObject Missile = null;
	public float orgx = 0;
	public float orgz = 0;
	public string TexT = "";
	public AudioClip sndShoot = null;
	public GameObject Exp = null;
	
	public virtual void Start ()
	{
		id = 8;
		
		Texture2D TheTex = null;
		
		Vector3 pos = transform.position;
		// Range(1, 100) yields 49 even values out of 99, so the x = -28 side is picked slightly
		// less than half the time.
		if (Random.Range(1, 100) % 2 == 0)
		{
			pos.x = -28;
			transform.position = pos;
			TexT = "";
			TheTex = (Texture2D) Resources.Load("Enemies/Enemies/enemy81", typeof(Texture2D));
			Dirx = -1;
		}
		else
		{
			pos.x = 28;
			transform.position = pos;
			TexT = "a";
			TheTex = (Texture2D) Resources.Load("Enemies/Enemies/enemy8a1", typeof(Texture2D));
			Dirx = 1;
		}
		
		Vector3 scale = transform.localScale;
		if (TheTex.width > TheTex.height)
		{
			scale.x = 0.75f;
			scale.z = 0.75f * TheTex.height / TheTex.width;
		}
		else
		{
			scale.z = 0.75f;
			scale.x = 0.75f * TheTex.width / TheTex.height;
		}
		transform.localScale = scale;
		
		renderer.material.mainTexture = TheTex;
		
		
		pos = transform.position;
		pos.z = Random.Range(-18, 2);
		transform.position = pos;
		
		
		Dirz = -1;
		
		Vector3 angles = transform.eulerAngles;
		angles.y = 180;
		transform.eulerAngles = angles;
		
		orgx = transform.localScale.x;
		orgz = transform.localScale.z;
		
		StartCoroutine(Animate());
	}
	
	public virtual void Update ()
	{
		if (GS.GamePaused == 0)
		{
			Vector3 pos = transform.position;
			pos.z = pos.z + Dirz * 3 * Time.deltaTime;
			transform.position = pos;

			if (transform.position.z < -19)
				Dirz = 1;
			
			if (transform.position.z > 5)
				Dirz = -1;
			
		}
	}
	
	public virtual IEnumerator Animate (){
		
		int timecount = 0;
		int modecount = 0;
		int frame = 1;
		
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			
			if (GS.GamePaused == 0)
			{
				
				frame = frame + 1;
				
				if (frame == 4)
					frame = 1;
				
				renderer.material.mainTexture = (Texture2D) Resources.Load(("Enemies/Enemies/enemy8" + TexT) + frame, typeof(Texture2D));		


				modecount = modecount + 1;
				timecount = timecount + 1;
				
				// Ticks 1 to 10 move x by -0.5 each and ticks 11 to 20 by +0.5. That is a 5 unit
				// sway out and back, with no net drift over the 2 second cycle.
				if (modecount < 11)
				{
					transform.RotateAroundLocal (Vector3.up, 0.05f);
					Vector3 pos = transform.position;
					pos.x = pos.x - 0.5f;
					transform.position = pos;
				}
				else
				{
					transform.RotateAroundLocal (Vector3.down, 0.05f);
					Vector3 pos = transform.position;
					pos.x = pos.x + 0.5f;
					transform.position = pos;
				}
				
				
				if (modecount == 20)
				{
					modecount = 0;

					// The Exp effect marks each volley and is removed after 1 second.
					GameObject D = (GameObject) Instantiate(Exp, transform.position, Quaternion.identity);
					Destroy(D, 1);

					
					// The loop runs for i = 1 and 2, so two missiles fire 5 degrees apart: yaw 90
					// and 95 when Dirx is -1, otherwise 270 and 275.
					for(int i = 1; i < 3; i++)
					{
						audio.PlayOneShot(sndShoot, 1);
						GameObject M = (GameObject) Instantiate(Missile, transform.position, Quaternion.identity);
						
						Vector3 angles = M.transform.eulerAngles;
						if (Dirx == -1)
							angles.y = 90 + (i - 1) * 5;
						else
							angles.y = 270 + (i - 1) * 5;
						M.transform.eulerAngles = angles;
						
						Destroy(M, 2);
						
					}
				}
			}
		}
	}

	// Main function
        public virtual void Main() { }
}
