/*
 * On a click, moves the object named FileMarker to this object's z position and stores this
 * object's index in the marker's FileMarkerjs.fileindex. The marker then both shows and records
 * the chosen entry.
 */
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[System.Serializable]
public class SelectFilejs : MonoBehaviour {
	public int index;
	public SelectFilejs() {
	}
	public virtual void OnMouseDown() {
		var dd = ((FileMarkerjs)(GameObject.Find("FileMarker").GetComponent("FileMarkerjs")));
		var markerPosition = GameObject.Find("FileMarker").transform.position;
		markerPosition.z = this.transform.position.z;
		GameObject.Find("FileMarker").transform.position = markerPosition;
		dd.fileindex = this.index;
	}
	public virtual void Main() {
	}
}
