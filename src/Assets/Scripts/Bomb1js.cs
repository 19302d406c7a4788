/*
 * Drives a bomb enemy around the play area: it spins and slides diagonally at a constant speed,
 * reversing on each axis at fixed x and z bounds, while a coroutine swaps between two texture
 * frames for a flicker. Both movement and frame swapping freeze while GS.GamePaused is nonzero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Bomb1js : MonoBehaviour
{
	public int Dirx;
	public int Dirz;
	public int frame;

    public virtual void Start()
    {
    	// Integer Random.Range excludes its upper bound, so this draws 1 to 99; 33 of those are
    	// multiples of 3, so each axis starts positive about one time in three and negative
    	// otherwise.
    	if (Random.Range(1,100) % 3 == 0)
        	Dirx = 1;
    	else
    		Dirx = -1;
    	if (Random.Range(1,100) % 3 == 0)
        	Dirz = 1;
    	else
    		Dirz = -1;
    	StartCoroutine(Animate());
    }


    public virtual void Update()
    {
    	
    	if (GS.GamePaused == 0)
    	{

	    	transform.RotateAroundLocal(Vector3.up, 3.0f * Time.deltaTime);
			// Each axis moves 3 units per second times its direction sign, giving diagonal motion.
			this.transform.position = new Vector3(this.transform.position.x + Dirx * 3 * Time.deltaTime, this.transform.position.y, this.transform.position.z);
			this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + Dirz * 3 * Time.deltaTime);
			// The position can overshoot a bound by one frame's step before the flipped direction
			// brings it back.
			if (this.transform.position.z < -19)
			{
				Dirz = 1;
			}
			if (this.transform.position.z > 5)
			{
				Dirz = -1;
			}
			if (this.transform.position.x < -30)
			{
				Dirx = 1;
			}
			if (this.transform.position.x > 30)
			{
				Dirx = -1;
			}
		}
    }

    public virtual IEnumerator Animate()
    {
        while (true)
    	{
             yield return new WaitForSeconds(0.1f);
             if (GS.GamePaused == 0)
             {
             // Frame alternates 0 and 1, so only "frame0" and "frame1" are loaded; while paused
             // the timer keeps running but no swap happens.
             if (frame == 0)
				frame = 1;
			else
				frame = 0;
				this.renderer.material.mainTexture = (Texture2D) Resources.Load("Enemies/Bombs/frame" + frame , typeof(Texture2D));
			}
    	}
    }
    
}
