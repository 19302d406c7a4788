/*
 * Every half second while GS.GamePaused is 0, steps a shield texture through the frames 1, 2, 3,
 * 4, 3, 2, 1 and so on. Each frame is loaded as a Texture2D from Resources, using Cabby/Shield
 * followed by the number.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class EnemyShieldjs : MonoBehaviour
{
	public virtual void  Start ()
	{
		StartCoroutine(Animate());
	}
	
	public virtual void  Update ()
	{
	}

    public virtual IEnumerator Animate()
    {
        int inc = 1;
        int texno = 0;
        while (true)
        {
            yield return  new WaitForSeconds(0.5f);
            if (GS.GamePaused == 0)
            {
                // texno starts at 0 and is increased before the load, so the first texture shown
                // is Shield1.
                texno += inc;
                string texnostr = null;
                texnostr = texno.ToString();
                renderer.material.mainTexture = ((Texture2D)(UnityEngine.Resources.Load(RuntimeServices.op_Addition("Cabby/Shield", texnostr), typeof(Texture2D))));
                if (texno == 4)
                    inc = -1;
                if (texno == 1)
                    inc = 1;
            }
        }
    }
}
