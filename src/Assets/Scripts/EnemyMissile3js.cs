/*
 * Moves an enemy missile diagonally at 6 units per second on each axis, spinning it and bouncing
 * it inside x -30 to 30 and z -19 to 5 while GS.GamePaused is 0.
 */
using UnityEngine;

[System.Serializable]
public class EnemyMissile3js : MonoBehaviour
{
	public int Dirx = 0;
	public int Dirz = 0;
	public int frame = 0;
	
	// Use this for initialization
	public virtual void Start (){
		// Each axis starts positive one time in three, independently of the other, since a third
		// of 1 to 99 are multiples of 3.
		if(Random.Range(1, 100) % 3 == 0)
			Dirx = 1;
		else
			Dirx = -1;
		
		if(Random.Range(1, 100) % 3 == 0)
			Dirz = 1;
		else
			Dirz = -1;
	}
	
	// Update is called once per frame
	public virtual void Update (){
		
		if (GS.GamePaused == 0)
		{
			transform.RotateAroundLocal (Vector3.up, 3 * Time.deltaTime);

			Vector3 pos = transform.position;
			pos.x = pos.x + Dirx * 6 * Time.deltaTime;
			pos.z = pos.z + Dirz * 6 * Time.deltaTime;
			transform.position = pos;
			
			if (transform.position.z < -19)
				Dirz = 1;
			
			if (transform.position.z > 5)
				Dirz = -1;
			
			if (transform.position.x < -30)
				Dirx = 1;
			
			if (transform.position.x > 30)
				Dirx = -1;

		}
	}

	// Main function
        public virtual void Main() { }
}
