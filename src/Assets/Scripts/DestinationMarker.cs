/*
 * Marks a destination: on creation it spawns a splash effect that is destroyed after 2 seconds. It
 * then spins every frame at GS.CursorRotateSpeed and, every 0.05 seconds, steps through numbered
 * marker textures loaded from Resources.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DestinationMarker : MonoBehaviour {
    public int counter;
	public GameObject Splash;
	public int texno =  1;
	public int inc = 1;
	public int modecount;
	
	public virtual void Start ()
	{
		GameObject DestSplash = (GameObject) Instantiate(Splash, this.transform.position, Quaternion.identity);
		Destroy(DestSplash ,2);		
		StartCoroutine(waitforme());
	}
	
	public virtual void Update ()
	{
		modecount++;
		// modecount cycles 0 to 9, once per frame.
		if (modecount == 10) modecount = 0;
		this.transform.RotateAroundLocal(Vector3.down, GS.CursorRotateSpeed * Time.deltaTime);
	}
	
	public virtual IEnumerator waitforme()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.05f);
			// Starting from texno 1, the loads are 2, 3, 4; texno then resets to 0, so the
			// sequence continues 1, 2, 3, 4.
			texno = texno + inc;
			string texnostr = null;
			texnostr = texno.ToString();
			this.renderer.material.mainTexture = (Texture2D) Resources.Load("DestMarker/DestinationMarker" + texnostr, typeof(Texture2D));
			if (texno == 4) texno = 0;
		}
	}
}
