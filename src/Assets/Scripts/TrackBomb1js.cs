/*
 * Homes a bomb on the object named Player. Each unpaused frame it turns part of the way toward the
 * player and moves forward at 3 units per second, while a coroutine swaps between two textures
 * every 0.1 seconds.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class TrackBomb1js : MonoBehaviour
{
	public int frame;
	
	public virtual void  Start ()
	{
		StartCoroutine(Animate());
	}
	
	public virtual void  Update ()
	{
		if (GS.GamePaused == 0)
		{
			var target = GameObject.Find("Player").transform.position;
			Quaternion rotation = Quaternion.LookRotation(target - transform.position);		
			// Slerp with 5 * deltaTime turns a fraction of the remaining angle each frame, so the
			// bomb curves toward the player rather than snapping to face it.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, 5 * Time.deltaTime);			
			transform.Translate(Vector3.forward * 3 * Time.deltaTime);
		}
	}

    public virtual IEnumerator Animate()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            if (GS.GamePaused == 0)
            {
                if (frame == 0)
                    frame = 1;
                else
                    frame = 0;

                renderer.material.mainTexture = ((Texture2D)(UnityEngine.Resources.Load(RuntimeServices.op_Addition("Enemies/TrackBombs/frame", frame.ToString()), typeof(Texture2D))));
      
            }
        }
    }
}
