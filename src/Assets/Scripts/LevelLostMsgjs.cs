/*
 * Takes one try away and builds the level-lost text for this object's TextMesh: the target count,
 * the count ferried and the tries left.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LevelLostMsgjs : MonoBehaviour
{
	public LevelLostMsgjs()
	{
	}
	
	public virtual void Start()
	{
		// The decrement runs before the text is built, so the count shown already leaves out this
		// loss. With 3 tries the text reads "You have 2 tries left !".
		GS.Tries--;
		string text = null;
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Target customers to ferry : ", GS.TargetCustomers), Environment.NewLine);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, "You ferried only : "), GS.CustomersFerried), Environment.NewLine), Environment.NewLine);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, "You lost the level !"), Environment.NewLine), "You have "), GS.Tries.ToString()), " tries left !");
		((TextMesh)GetComponent(typeof(TextMesh))).text = text;
	}
	
	public virtual void Main()
	{
	}
}
