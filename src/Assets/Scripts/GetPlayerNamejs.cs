/*
 * Start appends GS.PlayerScore to the Score object's existing text once. After that, every frame
 * hands this object's TextMesh, its audio source and the two clips to GS.TypeText.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GetPlayerNamejs : MonoBehaviour
{
	public TextMesh T;
	
	public AudioClip sndYes;
	
	public AudioClip sndNo;
	
	public GetPlayerNamejs()
	{
	}
	
	public virtual void Start()
	{
		((TextMesh)GameObject.Find("Score").GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(((TextMesh)GameObject.Find("Score").GetComponent(typeof(TextMesh))).text, GS.PlayerScore);
		T = (TextMesh)GetComponent(typeof(TextMesh));
	}
	
	public virtual void Update()
	{
		GS.TypeText(T, audio, sndYes, sndNo);
	}
	
	public virtual void Main()
	{
	}
}
