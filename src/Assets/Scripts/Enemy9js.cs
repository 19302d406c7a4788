/*
 * Runs an enemy that bounces across the play area, swelling over each second and snapping back to
 * size as it fires a missile. Start sets the base scale, keeps it in orgx and orgz, and places the
 * enemy on one side. Update moves and rocks it each frame, and the Animate coroutine grows it on a
 * 0.05 second tick. Animate advances the public modecount, and Update reads its parity to choose
 * the rocking direction. Nothing moves while GS.GamePaused is nonzero.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class Enemy9js : MonoBehaviour
{
	public int id = 0;
	public int Dirx = 0;
	public int Dirz = 0;
	public GameObject Missile = null;
	public float Speedz = 0;
	public float orgx = 0;
	public float orgz = 0;
	public int modecount = 0;
	public AudioClip sndShoot = null;
	
	public virtual void Start ()
	{
		id = 9;
		
		Speedz = 1;
		
		Texture2D TheTex = (Texture2D) Resources.Load(("Enemies/Enemies/enemy" + id), typeof(Texture2D));
		
		Vector3 scale = transform.localScale;
		if (TheTex.width > TheTex.height)
		{
			scale.x = 0.35f;
			scale.z = 0.35f * TheTex.height / TheTex.width;
		}
		else
		{
			scale.z = 0.35f;
			scale.x = 0.35f * TheTex.width / TheTex.height;
		}
		transform.localScale = scale;
		
		renderer.material.mainTexture = TheTex;
		
		orgx = transform.localScale.x;
		orgz = transform.localScale.z;

		Vector3 pos = transform.position;
		pos.z = Random.Range(-18, 2);
		transform.position = pos;
		
		Vector3 angles = transform.eulerAngles;
		angles.y = 180;
		transform.eulerAngles = angles;
		
		pos = transform.position;
		// Multiples of 3 are a third of 1 to 99. The enemy therefore starts at x = 31 heading left
		// one time in three, and otherwise at -31 heading right.
		if(Random.Range(1, 100) % 3 == 0)
		{
			pos.x = 31;
			transform.position = pos;
			Dirx = -1;
		}
		else
		{
			pos.x = -31;
			transform.position = pos;
			Dirx = 1;
		}
		
		ChangeTexture();
		
		Destroy(this.gameObject, 180);
		StartCoroutine(Animate());
	}
	
	public virtual void Update ()
	{
		if (GS.GamePaused == 0)
		{
			if (modecount % 2 == 0)
				transform.RotateAroundLocal (Vector3.up, 2 * Time.deltaTime);
			else
				transform.RotateAroundLocal (Vector3.down, 2 * Time.deltaTime);
			
			
			Vector3 pos = transform.position;
			pos.x = pos.x + Dirx * (5 + Speedz) * Time.deltaTime;
			pos.z = pos.z + Dirz * (3 + Speedz) * Time.deltaTime;
			transform.position = pos;
			
			// Each frame Speedz runs 1, 2, 3, 4, 5, then 6 resets it to 0, so the speed bonus
			// cycles from 0 to 5 every six frames.
			Speedz = Speedz + 1;
			
			if (Speedz > 5)
				Speedz = 0;
			
			
			if (transform.position.z < -19)
				Dirz = 1;
			
			if (transform.position.z > 5)
				Dirz = -1;
			
			
			if (transform.position.x < -32)
			{
				Dirx = 1;
				ChangeTexture();
			}
			
			if (transform.position.x > 32)
			{
				Dirx = -1;
				ChangeTexture();
			}
			
		}
	}
	
	public virtual void  ChangeTexture (){
		if (Dirx == -1)
			renderer.material.mainTexture = (Texture2D) Resources.Load("Enemies/Enemies/enemy9", typeof(Texture2D));
		else
			renderer.material.mainTexture = (Texture2D) Resources.Load("Enemies/Enemies/enemy9a", typeof(Texture2D));
	}
	
	public virtual IEnumerator Animate (){
		
		int timecount = 0;
		
		while (true)
		{
			yield return new WaitForSeconds(0.05f);
			
			if (GS.GamePaused == 0)
			{
				modecount = modecount + 1;
				timecount = timecount + 1;
				
				// Ticks 1 to 19 each scale by 1.05, reaching about 2.53 times the base size by
				// tick 19, before tick 20 restores orgx and orgz.
				if (modecount < 20)
				{
					Vector3 scale = transform.localScale;
					scale.x = scale.x * 1.05f;
					scale.z = scale.z * 1.05f;
					transform.localScale = scale;
				}
				
				if (modecount == 20)
				{
					audio.PlayOneShot(sndShoot, 1);
					
					modecount = 0;
					
					GameObject M = (GameObject) Instantiate(Missile, transform.position, Quaternion.identity);
					Vector3 angles = M.transform.eulerAngles;
					angles.y = 90;
					M.transform.eulerAngles = angles;
					
					Destroy(M, 2);

					Vector3 scale = transform.localScale;
					scale.x = orgx;
					scale.z = orgz;
					transform.localScale = scale;
				}
			}
		}
	}

	// Main function
        public virtual void Main() { }
}
