/*
 * Every quarter second while the game is unpaused, animates a trap texture back and forth through
 * frames 1, 2, 3, 4, 3, 2, 1 and so on. Each frame is loaded from Resources, using
 * Enemies/Traps/frame followed by the number.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class pStaticTrap1js : MonoBehaviour
{
	public virtual void  Start ()
	{
		StartCoroutine(Animate());
	}

    public virtual IEnumerator Animate()
    {
        int texno = 1;
        int inc = 1;
        while (true)
        {
            yield return new WaitForSeconds(0.25f);
            if (GS.GamePaused == 0)
            {
                // The frame is loaded before texno changes, so the first image shown is frame 1.
                renderer.material.mainTexture = ((Texture2D)(UnityEngine.Resources.Load(RuntimeServices.op_Addition("Enemies/Traps/frame", texno.ToString()), typeof(Texture2D))));
                texno += inc;
                if (texno == 4)
                    inc = -1;
                if (texno == 1)
                    inc = 1;
            }
        }
    }
}
