/*
 * Reads the score file from a savegames folder under the data path and fills text meshes named
 * Game1, Game2 and so on, one per entry. The folder is created when it does not exist.
 */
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
		string loadpath = Application.dataPath;
		// Adds a trailing separator first, so that savegames is appended as a subfolder and not
		// joined onto the last folder name.
		if (!loadpath.EndsWith(Path.DirectorySeparatorChar))
		{
			loadpath = RuntimeServices.op_Addition(loadpath, Path.DirectorySeparatorChar);
		}
		loadpath = RuntimeServices.op_Addition(loadpath, "savegames" + Path.DirectorySeparatorChar);
		if (!Directory.Exists(loadpath))
		{
			Directory.CreateDirectory(loadpath);
		}
		StreamReader streamReader = new StreamReader(RuntimeServices.op_Addition(loadpath, "score"));
		string scoretext = streamReader.ReadToEnd();
		streamReader.Close();
		// Entries are split on ';' and each entry's fields on '-'. For example "A-50;B-40" makes
		// Game1 read "A - 50" and Game2 read "B - 40".
		string[] entries = scoretext.Split(";"[0]);
		int row = 0;
		for (int i = 0; i < entries.Length; i++)
		{
			string[] entry = entries[i].Split("-"[0]);
			((TextMesh)GameObject.Find(RuntimeServices.op_Addition("Game", (row + 1).ToString())).GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(entry[0], " - "), entry[1]);
			row++;
		}
	}
	
	public virtual void Main()
	{
	}
}
