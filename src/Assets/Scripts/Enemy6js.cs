/*
 * Moves an enemy that enters at x = 31 heading left, bounces it around the play area and destroys
 * it after 180 seconds. Update moves it each frame. The Animate coroutine swaps sprite frames and
 * wobbles it every 0.15 seconds, using the TexT that ChangeTexture sets to pick the left or right
 * sprite set.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class Enemy6js : MonoBehaviour
{
	public int id = 0;
	public int Dirx = 0;
	public int Dirz = 0;
	public float Speedz = 0;
	public string TexT = "";
	
	public virtual void Start ()
	{
		id = 6;
		
		Speedz = 0.2f;  
		
		Texture2D TheTex = (Texture2D) Resources.Load("Enemies/Enemies/enemy61", typeof(Texture2D));
		
		Vector3 scale = transform.localScale;
		// The longer texture side becomes 0.75 and the other keeps the aspect ratio, so a 200 by
		// 100 texture gives x 0.75 and z 0.375.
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
		
		Vector3 pos = transform.position;
		pos.x = 31; 
		transform.position = pos;
		
		Dirx = -1;
		
		ChangeTexture();
		
		pos = transform.position;
		pos.z = Random.Range(-18, 2);
		transform.position = pos;
		
		Vector3 angles = transform.eulerAngles;
		angles.y = 180;
		transform.eulerAngles = angles;
		
		// Range(1, 100) yields 1 to 99, so Dirz starts at 1 about one time in three.
		if(Random.Range(1, 100) % 3 == 0)
			Dirz = 1;
		else
			Dirz = -1;
		
		Destroy(this.gameObject, 180);
		StartCoroutine(Animate());
	}
	
	public virtual void Update ()
	{
		if (GS.GamePaused == 0)
		{
			Vector3 pos = transform.position;
			pos.x = pos.x + Dirx * (3 + Speedz) * Time.deltaTime;
			pos.z = pos.z + Dirz * (6 + Speedz) * Time.deltaTime;
			transform.position = pos;
			
			// Each frame, not each second, s becomes 1.1s + 1: 0.2, 1.22, 2.34 ... 9.88, then
			// 11.86 resets it to 0.2. Speed therefore pulses every eight frames.
			Speedz = Speedz + 1 + 0.1f * Speedz;
			
			if (Speedz > 10)
				Speedz = 0.2f;
			
			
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
			TexT = "";
		else
			TexT = "a"; 
	}
	
	public virtual IEnumerator Animate (){
		
		int timecount = 0;
		int modecount = 0;
		int frame = 1;
		
		while (true)
		{
			yield return new WaitForSeconds(0.15f);
			
			if (GS.GamePaused == 0)
			{
				frame = frame + 1;
				
				if (frame == 4)
					frame = 1;
				
				renderer.material.mainTexture = (Texture2D) Resources.Load(("Enemies/Enemies/enemy6" + TexT) + frame, typeof(Texture2D));
				
				modecount = modecount + 1;
				timecount = timecount + 1;
				
				// modecount 1 to 5 turns one way and 6 to 10 turns back by the same step, so the
				// enemy rocks with no net turn.
				if (modecount < 6)
					transform.RotateAroundLocal (Vector3.up, 0.1f);
				else
					transform.RotateAroundLocal (Vector3.down, 0.1f);
				
				
				if (modecount == 10)
				{
					modecount = 0;
				}
			}
		}
	}

	// Main function
	public virtual void Main() {}
}
