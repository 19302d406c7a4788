/*
 * Animates a water surface by swapping the renderer's main texture every 0.1 seconds, loading
 * frames Water/Blue/water_NNN from Resources by zero-padded number.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[Serializable]
public class MenuWaterjs : MonoBehaviour
{
    public int texno;
    public int inc;

    public MenuWaterjs()
    {
        this.texno = 1;
        this.inc = 1;
    }

    public virtual void Start()
    {
        this.StartCoroutine(this.waitforme());
    }

    public virtual IEnumerator waitforme()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            this.texno += this.inc;
            string texnostr = null;
            texnostr = this.texno.ToString();
            texnostr = texnostr.PadLeft(3, "0"[0]);
            this.renderer.material.mainTexture = Resources.Load(RuntimeServices.op_Addition("Water/Blue/water_", texnostr), typeof(Texture2D)) as Texture2D;
            // Resetting to 0 at 8 makes the next tick load frame 001, so frames run 002 to 008
            // once, then 001 to 008 repeatedly.
            if (this.texno == 8)
                this.texno = 0;
        }
    }

    public virtual void Main()
    {

    }
}
