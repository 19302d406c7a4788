/*
 * Spins the object slowly about its local up axis every frame, even while the game is paused.
 */
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[System.Serializable]
public class Repairjs : MonoBehaviour {
	public Repairjs() {
	}
	public virtual void Update() {
		this.transform.RotateAroundLocal(Vector3.up, 0.03f);
	}
	public virtual void Main() {
	}
}
