/*
 * Runs an enemy that patrols left and right along z = -18, jitters in z and fires a missile every
 * 1.5 seconds, then is destroyed after 300 seconds. Update bounces it between x = -32 and 32 and
 * calls ChangeTexture. Animate uses the TexT that ChangeTexture sets to pick the facing sprite
 * set, and it ticks every 0.15 seconds while GS.GamePaused is 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Enemy7js : MonoBehaviour
{
	public int id = 0;
	public GameObject Missile = null;
	public float OrgLocZ = 0;
	public int Dirx = 0;
	public string TexT = "";
	public AudioClip sndShoot = null;
	
	public virtual void Start ()
	{
		id = 7;
		
		Texture2D TheTex = (Texture2D) Resources.Load("Enemies/Enemies/enemy71", typeof(Texture2D));
		
		Vector3 scale = transform.localScale;
		if (TheTex.width > TheTex.height)
		{
			scale.x = 0.8f;
			scale.z = 0.8f * TheTex.height / TheTex.width;
		}
		else
		{
			scale.z = 0.8f;
			scale.x = 0.8f * TheTex.width / TheTex.height;
		}
		transform.localScale = scale;
		
		renderer.material.mainTexture = TheTex;
		
		Vector3 pos = transform.position;
		pos.x = 31; 
		pos.z = -18;
		transform.position = pos;
		
		Vector3 angles = transform.eulerAngles;
		angles.y = 180;
		transform.eulerAngles = angles;
		
		Dirx = -1;
		
		ChangeTexture();
		
		// Recorded after Start fixes z at -18, so Animate can set z around this value each tick
		// instead of adding offsets that would drift.
		OrgLocZ = transform.position.z;
		
		StartCoroutine(Animate());
		
		Destroy(this.gameObject, 300);
	}
	
	public virtual void Update ()
	{
		
		if (GS.GamePaused == 0)
		{
			Vector3 pos = transform.position;
			pos.x = pos.x + Dirx * 5 * Time.deltaTime;
			transform.position = pos;
			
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
			TexT = "";
		else
			TexT = "a"; 
	}
	
	public virtual IEnumerator Animate (){
		
		int timecount = 0;
		int modecount = 0;
		int frame = 1;
		int frameinc = 1;
		
		while (true)
		{
			yield return new WaitForSeconds(0.15f);
			
			if (GS.GamePaused == 0)
			{
				
				frame = frame + 1;
				
				if (frame == 4)
					frame = 1;
				
				renderer.material.mainTexture = (Texture2D) Resources.Load(("Enemies/Enemies/enemy7" + TexT) + frame, typeof(Texture2D));		
				
				modecount = modecount + 1;
				timecount = timecount + 1;
				
				if (modecount < 6)
					transform.RotateAroundLocal (Vector3.up, 0.1f);
				else
					transform.RotateAroundLocal (Vector3.down, 0.1f);
				
				
				Vector3 pos = transform.position;
				// Even modecount puts z at OrgLocZ - 0.3 and odd at + 0.3, so z swings by 0.6
				// every tick.
				if (modecount % 2 == 0)
					pos.z = OrgLocZ - 0.3f;
				else
					pos.z = OrgLocZ + 0.3f;
				transform.position = pos;
				
				
				if (modecount == 10)
				{
					modecount = 0;
					
					audio.PlayOneShot(sndShoot, 1);
					
					GameObject M = (GameObject) Instantiate(Missile, transform.position, Quaternion.identity);
					Vector3 angles = M.transform.eulerAngles;
					// Range(1, 45) gives 1 to 44 degrees. Multiplied by Dirx, a left-moving enemy
					// yaws its missile -1 to -44 and a right-moving one 1 to 44.
					angles.y = Dirx * Random.Range(1, 45);
					M.transform.eulerAngles = angles;
					
					// Each missile lasts 2.5 seconds, and shots come every 1.5 seconds, so at most
					// two from one enemy are alive at once.
					Destroy(M, 2.5f);
				}
			}
		}
	}

	// Main function
        public virtual void Main() { }
}
