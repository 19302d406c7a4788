/*
 * Spins the shield every frame, even while paused. Every half second while unpaused, it steps the
 * texture through the Cabby/Shield images.
 */
using UnityEngine;
using System.Collections;
using UnityScript;
using UnityScript.Lang;

[System.Serializable]
public class Shieldjs : MonoBehaviour {
	public Shieldjs() {
	}
	public virtual void Start() {
		this.StartCoroutine(this.Animate());
	}
	public virtual void Update() {
		this.transform.RotateAroundLocal(Vector3.up, 0.1f);
	}
	public virtual IEnumerator Animate() {
		var inc = 1;
		var texno = 0;
		while (true) {
			yield return new WaitForSeconds(0.5f);
			if (GS.GamePaused == 0) {
				texno += inc;
				string texnostr = null;
				texnostr = (texno).ToString();
				this.renderer.material.mainTexture = ((Texture2D)(Resources.Load("Cabby/Shield" + texnostr, typeof(Texture2D))));
				// The direction flips at 4 and at 1, so the textures cycle 1, 2, 3, 4, 3, 2, 1, 2
				// and so on.
				if (texno == 4) {
					inc = -1;
				}
				if (texno == 1) {
					inc = 1;
				}
			}
		}
	}
	public virtual void Main() {
	}
}
