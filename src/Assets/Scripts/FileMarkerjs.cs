/*
 * Lists saved games, the *.cgm files in a savegames folder under the data path, and shows them ten
 * at a time on the text meshes Game1 to Game10. Start builds the folder path and creates the
 * folder if needed, loads the list, draws the page chosen by index and computes the last page
 * number. DisplayFiles redraws whatever page index points to.
 */
using UnityEngine;
using System; 
using Boo.Lang.Runtime;
using UnityScript.Lang;
using System.IO;

[Serializable]
public class FileMarkerjs : MonoBehaviour {
	public string[] filelist;
	public int index = 0;
	public int fileindex = 0;
	public int minindex = 0;
	public int maxindex = 0;
	public virtual void Start (  ) {
		var loadpath = Application.dataPath;
		if ( !loadpath.EndsWith(System.IO.Path.DirectorySeparatorChar) ) {
			loadpath = ((string)Boo.Lang.Runtime.RuntimeServices.op_Addition(loadpath, System.IO.Path.DirectorySeparatorChar));
		}
		loadpath = ((string)Boo.Lang.Runtime.RuntimeServices.op_Addition(loadpath, "savegames" + System.IO.Path.DirectorySeparatorChar));
		if ( !Directory.Exists ( loadpath ) ) {
			Directory.CreateDirectory ( loadpath );
		}
		filelist = Directory.GetFiles ( loadpath, ("*.cgm") );
		DisplayFiles ();
		minindex = 0;
		// Last page is ceil(count / 10) - 1. With 25 files, 25/10 - 1 = 1, and since 20 < 25 it
		// becomes 2. With 20 files it stays 1; with no files it is -1.
		maxindex = UnityScript.Lang.Extensions.get_length(filelist)/10-1;
		if ( (maxindex+1)*10 < UnityScript.Lang.Extensions.get_length(filelist) ) {
			maxindex++;
		}
	}
	public virtual void Update (  ) {
	}
	public virtual void DisplayFiles (  ) {
		int i = 0;
		string filename = null;
		int n = 0;
		
		for (i = 1;i < 11;i++)
		{
			TextMesh T = ((TextMesh)UnityEngine.GameObject.Find(((string)Boo.Lang.Runtime.RuntimeServices.op_Addition("Game", i.ToString()))).GetComponent(typeof(TextMesh)));
			T.text = "...";
		}
		// All ten slots are blanked first, so a short last page shows "..." in unused slots, and
		// an index past the list shows only blanks.
		int start = index*10;
		int finish = start+9;
		fileindex = 1;
		if ( start > Extensions.get_length(filelist)-1 ) {
			return ;
		}
		if ( finish > Extensions.get_length(filelist)-1 ) {
			finish = Extensions.get_length(filelist)-1;
		}
		n = 1;
		
		for ( i = start;i <= finish;i++ ) {
			
			filename = System.IO.Path.GetFileNameWithoutExtension ( filelist[i] );
			TextMesh G = ((TextMesh)UnityEngine.GameObject.Find(((string)Boo.Lang.Runtime.RuntimeServices.op_Addition("Game", n.ToString()))).GetComponent(typeof(TextMesh)));
			G.text = filename;
			n++;
		}
	}
}
