/*
 * On start, shows GS's remaining time in whole minutes; integer division drops the seconds, so 150
 * shows 2 mins.
 */
using System;
using UnityEngine;

[Serializable]
public class TimeRemainingjs : MonoBehaviour
{
	public virtual void Start()
	{
		int remtime = GS.GetRemTime();
		int mins = remtime / 60;
		((TextMesh)GetComponent(typeof(TextMesh))).text = mins.ToString() + " mins";
	}

	public virtual void Main()
	{
	}
}
