/*
 * When animate is 1, the object shrinks in x and z by 0.9 units per second for ten frames. It then
 * snaps to 0.25 and stops.
 */
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[System.Serializable]
public class Seatjs : MonoBehaviour {
	public int animate;
	public int animateframe;
	public Seatjs() {
	}
	public virtual void Update() {
		if (this.animate == 1) {
			var scaleX = this.transform.localScale;
			scaleX.x = this.transform.localScale.x - (0.9f * Time.deltaTime);
			this.transform.localScale = scaleX;
			var scaleZ = this.transform.localScale;
			scaleZ.z = this.transform.localScale.z - (0.9f * Time.deltaTime);
			this.transform.localScale = scaleZ;
			++this.animateframe;
		}
		// The shrink step depends on frame time, so the end size is forced to a fixed 0.25
		// whatever the frame rate was.
		if (this.animateframe == 10) {
			var scaleX = this.transform.localScale;
			scaleX.x = 0.25f;
			this.transform.localScale = scaleX;
			var scaleZ = this.transform.localScale;
			scaleZ.z = 0.25f;
			this.transform.localScale = scaleZ;
			this.animate = 0;
			this.animateframe = 0;
		}
	}
	public virtual void Main() {
	}
}
