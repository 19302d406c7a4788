/*
 * Rebuilds a multi-line summary of the GS customer and enemy counters every frame and writes it to
 * this object's TextMesh, so it always shows current values. ShopButtonjs resets these counters
 * when the next level starts.
 */
using UnityEngine;

[System.Serializable]
public class ShowStatsjs : MonoBehaviour
{

	public virtual void Update()
	{
		string text = "Customers created : " + GS.CustomersCreated + System.Environment.NewLine;
		text = text + "Customers picked : " + GS.CustomersPicked + System.Environment.NewLine;
		text = text + "Customers not picked : " + GS.CustomersNotPicked + System.Environment.NewLine;
		text = text + "Customers dropped : " + GS.CustomersDropped + System.Environment.NewLine;
		text = text + "Customers not dropped : " + GS.CustomersNotDropped + System.Environment.NewLine;
		text = text + "Customers zero payment : " + GS.CustomersZeroPayment + System.Environment.NewLine;
		text = text + "Enemies created : " + GS.EnemiesCreated + System.Environment.NewLine;
		text = text + "Enemies killed : " + GS.EnemiesKilled;
		((TextMesh)GetComponent(typeof(TextMesh))).text = text;
	}
}
