/*
 * Stretches and shifts a bar to show GS.RepairCurrent out of GS.RepairMax. It recomputes only when
 * the cached ScreenValue differs.
 */
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[System.Serializable]
public class RepairPrgBarjs : MonoBehaviour {
	public float ScreenValue;
	public RepairPrgBarjs() {
	}
	public virtual void Update() {
		if (this.ScreenValue != GS.RepairCurrent) {
			// At full repair the x scale is 0.75, the width is 7.4 and x is -1. At half, the scale
			// is 0.375, the width is 3.7 and x is -2.85. In both cases the left edge stays at
			// -4.7.
			var initial = 0.75f / GS.RepairMax * GS.RepairCurrent;
			var scale = this.transform.localScale;
			scale.x = initial;
			this.transform.localScale = scale;
			var width = 9.866667f * this.transform.localScale.x;
			var repositionfront = (7.4f - width) / 2;
			var x = -1 - repositionfront;
			var position = this.transform.position;
			position.x = x;
			this.transform.position = position;
			this.ScreenValue = GS.RepairCurrent;
		}
	}
	public virtual void Main() {
	}
}
