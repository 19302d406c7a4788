/*
 * Clicking this object jumps straight to the "LevelWon" scene.
 */
using UnityEngine;

[System.Serializable]
public class SkipLeveljs : MonoBehaviour
{

	public virtual void OnMouseDown()
	{
		Application.LoadLevel("LevelWon");
	}
}
