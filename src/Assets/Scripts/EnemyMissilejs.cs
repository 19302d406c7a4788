/*
 * Moves a missile along its local forward axis every frame and widens it along x and z until it
 * reaches a size cap. Update treats size as a flag: 0 means it is still growing, and 1 means the
 * cap was reached. When the missile touches an object tagged trap or wall, it plays a sound,
 * destroys both objects and leaves an explosion that lasts two seconds.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class EnemyMissilejs : MonoBehaviour
{
	public GameObject Explosion;
	public AudioClip sndExplosion;
	public int size;
	public int speed;
    
	public virtual void  Start ()
	{
		size = 0;
		speed = 20;
	}
	
	public virtual void  Update ()
	{
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
		print (speed);
		
		if (size == 0) {
			Vector3 scale = transform.localScale;
			scale.x = scale.x * 1.04f;
			transform.localScale = scale;
			scale = transform.localScale;
			scale.z = scale.z * 1.04f;
			transform.localScale = scale;
			
			// Each frame multiplies x and z by 1.04, so the cap is reached after a fixed number of
			// frames. At that point x snaps to 0.128, z snaps to 0.39 and size is set to 1, which
			// stops the growth.
			if (transform.localScale.x > 0.128f) {
				scale = transform.localScale;
				scale.x = 0.128f;
				transform.localScale = scale;
				scale = transform.localScale;
				scale.z = 0.39f;
				transform.localScale = scale;
				size = 1;
			}
		}
	}
	
	public virtual void  OnTriggerEnter (Collider myTrigger)
	{
		var target = myTrigger.gameObject;
		if (target.tag == "trap" || target.tag == "wall")
        {
			GameObject.Find("SoundPlayer").audio.PlayOneShot(sndExplosion);
			var position = new Vector3();
			position.x = target.transform.position.x;
			position.z = target.transform.position.z;
			// The explosion is placed at the target's x and z at a fixed height of 2, and these
			// are read before the target is destroyed.
			position.y = 2;
			Destroy(target);
			Destroy(gameObject);
			GameObject expl = (GameObject) Instantiate (Explosion, position, Quaternion.identity);
			Destroy (expl, 2);
		}
	}
}
