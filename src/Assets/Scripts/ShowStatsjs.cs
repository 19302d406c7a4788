using UnityEngine;

[System.Serializable]
public class ShowStatsjs : MonoBehaviour
{

	public virtual void Update()
	{
	}
}
