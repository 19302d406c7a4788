/*
 * Every 0.1 seconds while the game is unpaused, turns the bomb slightly about its vertical axis
 * and flips frame between 0 and 1. It then loads the matching texture from Resources, using
 * Enemies/Bombs/frame followed by the number.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class StaticBombjs : MonoBehaviour
{
	public int frame;
    
	public virtual void  Start ()
	{
		StartCoroutine(Animate());
	}

    public virtual IEnumerator Animate()
    {
        while (true)
        {
            yield return  new WaitForSeconds(0.1f);
            if (GS.GamePaused == 0)
            {
                transform.RotateAroundLocal(Vector3.up, 0.25f);
                if (frame == 0)
                    frame = 1;
			    else
                    frame = 0;
			    renderer.material.mainTexture = ((Texture2D)(UnityEngine.Resources.Load(RuntimeServices.op_Addition("Enemies/Bombs/frame", frame.ToString()), typeof(Texture2D))));
            }
        }
    }
}
