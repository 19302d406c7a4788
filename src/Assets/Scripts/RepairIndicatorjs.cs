/*
 * While the game is unpaused and animate is 1, the indicator spins, blinks its alpha each frame
 * and raises GS.RepairCurrent by a fiftieth of GS.RepairMax per frame, then returns to an opaque,
 * front-facing rest pose. Separately, while repair is below a quarter of the maximum it flashes
 * red at an enlarged size, and it goes back to white at normal size once repair recovers.
 * normalmode records which size is applied, so the scale is written only when the state changes.
 */
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[System.Serializable]
public class RepairIndicatorjs : MonoBehaviour {
	public int animate;
	public int animateframe;
	public Color colorStart;
	public Color colorEnd;
	public float duration;
	public int normalmode;
	public RepairIndicatorjs() {
		this.colorStart = new Color32(255, 0, 0, 255);
		this.colorEnd = new Color32(0, 0, 0, 0);
		this.duration = 0.1f;
	}
	public virtual void Update() {
		if (GS.GamePaused == 0) {
			if (this.animate == 1) {
				this.transform.RotateAroundLocal(Vector3.up, 0.5f);
				if (this.animateframe % 2 == 0) {
					var color = this.renderer.material.color;
					color.a = 0.2f;
					this.renderer.material.color = color;
				}
				else {
					var color = this.renderer.material.color;
					color.a = 1;
					this.renderer.material.color = color;
				}
				++this.animateframe;
				// With RepairMax 100 each frame adds 2, so an empty value fills in 50 frames, the
				// same count that ends the animation below.
				var res = GS.RepairCurrent + (GS.RepairMax / 50);
				// Overshooting clamps the value and forces animateframe to 50, so the check below
				// stops the animation in this same frame.
				if (!(res <= GS.RepairMax)) {
					res = GS.RepairMax;
					this.animateframe = 50;
				}
				GS.RepairCurrent = res;
			}
			if (this.animateframe == 50) {
				var color = this.renderer.material.color;
				color.a = 1;
				this.renderer.material.color = color;
				this.animate = 0;
				this.animateframe = 0;
				var angles = this.transform.eulerAngles;
				angles.y = 180;
				this.transform.eulerAngles = angles;
			}
			if (!((GS.RepairCurrent / GS.RepairMax) >= 0.25f)) {
				// PingPong over the 0.1 second duration moves t from 0 to 1 and back, so the red
				// flash repeats every 0.2 seconds.
				var t = Mathf.PingPong(Time.time, this.duration) / this.duration;
				this.renderer.material.color = Color.Lerp(this.colorStart, this.colorEnd, t);
				// The alarm size of 0.888 by 0.744 is three times the normal 0.296 by 0.248 that
				// is restored below.
				if (this.normalmode == 0) {
					var scaleX = this.transform.localScale;
					scaleX.x = 0.888f;
					this.transform.localScale = scaleX;
					var scaleZ = this.transform.localScale;
					scaleZ.z = 0.744f;
					this.transform.localScale = scaleZ;
					this.normalmode = 1;
				}
			}
			else if (this.normalmode == 1) {
				this.renderer.material.color = Color.white;
				var scaleX = this.transform.localScale;
				scaleX.x = 0.296f;
				this.transform.localScale = scaleX;
				var scaleZ = this.transform.localScale;
				scaleZ.z = 0.248f;
				this.transform.localScale = scaleZ;
				this.normalmode = 0;
			}
		}
	}
	public virtual void Main() {
	}
}
