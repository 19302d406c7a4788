using System;
using System.IO;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class HighScorejs : MonoBehaviour
{
	public HighScorejs()
	{
	}
	
	public virtual void Start()
	{
		int[] points = new int[10];
		string[] names = new string[10];
		string text = Application.dataPath;
		if (!text.EndsWith(Path.DirectorySeparatorChar))
		{
			text = RuntimeServices.op_Addition(text, Path.DirectorySeparatorChar);
		}
		text = RuntimeServices.op_Addition(text, "savegames" + Path.DirectorySeparatorChar);
		if (!Directory.Exists(text))
		{
			Directory.CreateDirectory(text);
		}
		StreamReader streamReader = new StreamReader(RuntimeServices.op_Addition(text, "score"));
		string text2 = streamReader.ReadToEnd();
		streamReader.Close();
		string[] array = text2.Split(";"[0]);
		int num = 0;
		string[] array2 = array;
		for (int i = 0; i < array2.Length; i++)
		{
			string[] array3 = array2[i].Split("-"[0]);
			((TextMesh)GameObject.Find(RuntimeServices.op_Addition("Game", (num + 1).ToString())).GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(array3[0], " - "), array3[1]);
			num++;
		}
	}
	
	public virtual void Main()
	{
	}
}
