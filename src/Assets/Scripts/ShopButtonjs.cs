/*
 * Drives one clickable upgrade button in the shop scene. Hovering swaps its texture between the
 * "upgrades/<BtnName>1" and "upgrades/<BtnName>2" variants and shows its description. Clicking
 * either advances to the next level or tries to buy the upgrade. A purchase subtracts Cost from
 * GS.PlayerMoney, applies a tier-specific change to the shared GS values chosen by CmdName's
 * prefix, then asks the ShopMenuScreenjs on "MenuScreen" to recompute every button's Status.
 * Status is written by that screen, not here, and decides which click branch runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ShopButtonjs : MonoBehaviour
{

	/// <summary>
	/// Hover latch: 1 while this button shows its highlighted texture. It is reset to 0 only when
	/// another shop button or the menu background is hovered next.
	/// </summary>
	public int MouseOverMe = 0;
	public string BtnName;
	public string CmdName;
	public string LevelName;
	public string Desc;
	public int Cost;
	/// <summary>
	/// Set by ShopMenuScreenjs.SetButtonStatus: 1 means a lower tier must be bought first, -1 means
	/// already owned, 0 means buyable.
	/// </summary>
	public int Status = 0;
	public GameObject Txt;
	public GameObject MoneySparks;
	/// <summary>
	/// Tier number within its row; the upgrade methods store it as the current tier and choose the
	/// stat increment by it.
	/// </summary>
	public int id = 0;

	public virtual void Start()
	{
		renderer.material.mainTexture = (Texture2D) Resources.Load("upgrades/" + BtnName + "1", typeof(Texture2D));
	}
	
	/// <summary>
	/// Grows x and z from 0.1 by 10% every 0.01 s for ten steps, reaching about 0.1 × 1.1^10 ≈
	/// 0.26, then snaps both to the full 0.45 size; y is left unchanged. Must be started as a
	/// coroutine for the waits to take effect.
	/// </summary>
	public virtual IEnumerator Animate()
	{
		var add = 0.1f;
		var scale = gameObject.transform.localScale;
		scale.x = add;
		gameObject.transform.localScale = scale;
		scale = gameObject.transform.localScale;
		scale.z = 0.1f;
		gameObject.transform.localScale = scale;
		var framecount = 0;
		do
		{
			yield return new WaitForSeconds(0.01f);
			scale = gameObject.transform.localScale;
			scale.x = scale.x * 1.1f;
			gameObject.transform.localScale = scale;
			scale = gameObject.transform.localScale;
			scale.z = scale.z * 1.1f;
			gameObject.transform.localScale = scale;
			framecount++;
		}
		while (!((framecount == 10)));
		scale = gameObject.transform.localScale;
		scale.x = 0.45f;
		gameObject.transform.localScale = scale;
		scale = gameObject.transform.localScale;
		scale.z = 0.45f;
		gameObject.transform.localScale = scale;
	}
	
	public virtual void OnMouseOver()
	{
		// Runs only on the first frame of a hover, so the sound, textures and text are not
		// reapplied every frame the pointer stays.
		if ((MouseOverMe == 0))
		{
			GameObject go;
			audio.PlayOneShot(audio.clip);
			ShopButtonjs btn;
			ShopMenuScreenjs ms;
			var index = 0;
			var buttons = GameObject.FindGameObjectsWithTag("shopbutton");
			var count = buttons.Length;
			// Restores the normal texture on whichever button was highlighted; this button's own
			// flag is 0 here, so it never resets itself.
			while ((index < count))
			{
				go = buttons[index];
				btn = ((ShopButtonjs) (go.GetComponent("ShopButtonjs")));
				if ((btn.MouseOverMe == 1))
				{
					go.renderer.material.mainTexture = (Texture2D) Resources.Load("upgrades/" + btn.BtnName + "1", typeof(Texture2D));
					btn.MouseOverMe = 0;
				}
				index++;
			}
			renderer.material.mainTexture = (Texture2D) Resources.Load("upgrades/" + BtnName + "2", typeof(Texture2D));
			ms = ((ShopMenuScreenjs) (GameObject.Find("MenuScreen").GetComponent("ShopMenuScreenjs")));
			// Clears the background's latch so that hovering the background again will
			// un-highlight this button.
			ms.MouseOverMe = 0;
			SetText();
		}
		MouseOverMe = 1;
	}
	
	/// <summary>
	/// Writes Desc into the "ItemDesc" text mesh, turning each "-n" sequence into a real line
	/// break.
	/// </summary>
	public virtual void SetText()
	{
		((TextMesh) GameObject.Find("ItemDesc").GetComponent(typeof(TextMesh))).text = Desc.Replace("-n", System.Environment.NewLine);
	}
	
	public virtual void OnMouseDown()
	{
		bool upgraded = true;
		// Hidden buttons ignore clicks.
		if (!renderer.enabled) return;
		if ((CmdName == "nextlevel"))
		{
			// With no remaining time the game ends; otherwise the per-level counters and limits
			// are reset before the level scene is loaded again.
			if (GS.GetRemTime() <= 0)
				Application.LoadLevel("GameWon");
			else
			{
				GS.CurrentLevel++;
				// Recomputed from the move speed here so it reflects any engine and seat purchases
				// made in the shop.
				GS.PlayerRotateSpeed = (GS.PlayerMoveSpeed / 3);
				GS.GamePaused = 1;
				GS.LevelSetup = 0;
				GS.FuelCurrent = GS.FuelMax;
				GS.RepairCurrent = GS.RepairMax;
				GS.ShowMoneyPowerUp = 0;
				GS.ShowLifePowerUp = 0;
				GS.ShowTimePowerUp = 0;
				GS.ShowKillPowerUp = 0;
				GS.ShowHammerPowerUp = 0;
				GS.CustomersCreated = 0;
				GS.CustomersPicked = 0;
				GS.CustomersNotPicked = 0;
				GS.CustomersDropped = 0;
				GS.CustomersNotDropped = 0;
				GS.CustomersZeroPayment = 0;
				GS.EnemiesCreated = 0;
				GS.EnemiesKilled = 0;
				GS.SetLevelTarget();
				GS.CustomersFerried = 0;
				GS.CustomerWaitTime = (GS.CustomerDeliveryTime + 3);
				// The waiting-customer limit is seats plus two, capped at 5: 2 seats give 4, while
				// 4 seats give 6, which becomes 5.
				GS.MaxWaitingCustomer = (GS.MaxSeats + 2);
				if ((GS.MaxWaitingCustomer > 5))
					GS.MaxWaitingCustomer = 5;
				GS.WaitingCustomerCount = 0;
				GS.BuyMannaButtonVisible = 0;
				GS.TimeCurrent = GS.TimeMax;
				Application.LoadLevel("Level");
			}
		}
		else if ((Status == 1))
		{
			var InstText = (GameObject) Object.Instantiate(Txt, gameObject.transform.position, Quaternion.identity);
			((AudioSource) GameObject.Find("Negative1").GetComponent(typeof(AudioSource))).Play();
			((TextMesh) InstText.GetComponent(typeof(TextMesh))).text = "Buy previous item first !";
		}
		else if ((Status == -1))
		{
			var InstText = (GameObject) Object.Instantiate(Txt, gameObject.transform.position, Quaternion.identity);
			((AudioSource) GameObject.Find("Negative2").GetComponent(typeof(AudioSource))).Play();
			((TextMesh) InstText.GetComponent(typeof(TextMesh))).text = "Already purchased !";
		}
		else if ((Status == 0))
		{
			// Status 0 is the only branch that can spend money, and only when the player can
			// afford the full Cost.
			if ((GS.PlayerMoney < Cost))
			{
				((AudioSource) GameObject.Find("Negative2").GetComponent(typeof(AudioSource))).Play();
				var InstText = (GameObject) Object.Instantiate(Txt, gameObject.transform.position, Quaternion.identity);
				((TextMesh) InstText.GetComponent(typeof(TextMesh))).text = "Not enough money !";
			}
			else
			{
				// The money display is updated at once; the floating cost text and the sparks each
				// remove themselves after 2 seconds.
				GS.PlayerMoney = (GS.PlayerMoney - Cost);
				var ms = ((MoneyGUIjs) (GameObject.Find("MoneyGUI").GetComponent("MoneyGUIjs")));
				ms.ScreenValue = GS.PlayerMoney;
				var InstText = (GameObject) Object.Instantiate(Txt, gameObject.transform.position, Quaternion.identity);
				((TextMesh) InstText.GetComponent(typeof(TextMesh))).text = Cost.ToString();
				Object.Destroy(InstText, 2);
				var InstSpark = (GameObject) Object.Instantiate(MoneySparks, gameObject.transform.position, Quaternion.identity);
				Object.Destroy(InstSpark, 2);
				((AudioSource) GameObject.Find("Money").GetComponent(typeof(AudioSource))).Play();
				// The prefix of CmdName picks the row to upgrade. The tier update must run before
				// SetButtonStatus so the next tier in that row becomes buyable.
				if ((CmdName.StartsWith("engine") == upgraded))
					upgradeEngine();
				if ((CmdName.StartsWith("enhance") == upgraded))
					upgradeEnhance();
				if ((CmdName.StartsWith("capacity") == upgraded))
					upgradeCapacity();
				if ((CmdName.StartsWith("seat") == upgraded))
					upgradeSeat();
				var ms1 = ((ShopMenuScreenjs) (GameObject.Find("MenuScreen").GetComponent("ShopMenuScreenjs")));
				ms1.SetButtonStatus();
			}
		}
	}
	
	/// <summary>
	/// Engine tiers add speed cumulatively: buying tiers 1 to 7 in order adds 2+2+2+3+4+6+8 = 27 to
	/// PlayerMoveSpeed. An id outside 1–7 still sets CurrentEngine but changes no speed.
	/// </summary>
	public virtual void upgradeEngine()
	{
		GS.CurrentEngine = id;
		switch (id)
		{
			case 1:
				GS.PlayerMoveSpeed += 2;
				break;
			case 2:
				GS.PlayerMoveSpeed += 2;
				break;
			case 3:
				GS.PlayerMoveSpeed += 2;
				break;
			case 4:
				GS.PlayerMoveSpeed += 3;
				break;
			case 5:
				GS.PlayerMoveSpeed += 4;
				break;
			case 6:
				GS.PlayerMoveSpeed += 6;
				break;
			case 7:
				GS.PlayerMoveSpeed += 8;
				break;
		}
	}
	
	/// <summary>
	/// Each capacity tier raises the fuel and repair maxima by the same amount; all six tiers
	/// together add 300 to each.
	/// </summary>
	public virtual void upgradeCapacity()
	{
		GS.CurrentCapacity = id;
		switch (id)
		{
			case 1:
				GS.FuelMax += 40;
				GS.RepairMax += 40;
				break;
			case 2:
				GS.FuelMax += 60;
				GS.RepairMax += 60;
				break;
			case 3:
				GS.FuelMax += 40;
				GS.RepairMax += 40;
				break;
			case 4:
				GS.FuelMax += 40;
				GS.RepairMax += 40;
				break;
			case 5:
				GS.FuelMax += 70;
				GS.RepairMax += 70;
				break;
			case 6:
				GS.FuelMax += 50;
				GS.RepairMax += 50;
				break;
		}
	}
	
	/// <summary>
	/// Enhance tiers raise MaxFare but also raise fuel and repair usage. Across all seven tiers
	/// MaxFare gains 22 and each usage rate gains 0.10.
	/// </summary>
	public virtual void upgradeEnhance()
	{
		GS.CurrentEnhance = id;
		switch (id)
		{
			case 1:
				GS.MaxFare += 2;
				GS.FuelUsage += 0.01f;
				GS.RepairUsage += 0.01f;
				break;
			case 2:
				GS.MaxFare += 3;
				GS.FuelUsage += 0.01f;
				GS.RepairUsage += 0.01f;
				break;
			case 3:
				GS.MaxFare += 3;
				GS.FuelUsage += 0.01f;
				GS.RepairUsage += 0.01f;
				break;
			case 4:
				GS.MaxFare += 4;
				GS.FuelUsage += 0.01f;
				GS.RepairUsage += 0.01f;
				break;
			case 5:
				GS.MaxFare += 3;
				GS.FuelUsage += 0.02f;
				GS.RepairUsage += 0.02f;
				break;
			case 6:
				GS.MaxFare += 3;
				GS.FuelUsage += 0.02f;
				GS.RepairUsage += 0.02f;
				break;
			case 7:
				GS.MaxFare += 4;
				GS.FuelUsage += 0.02f;
				GS.RepairUsage += 0.02f;
				break;
		}
	}
	
	/// <summary>
	/// Seats trade speed for capacity: tiers 2, 3 and 4 lower PlayerMoveSpeed by 9 in total if all
	/// are bought. MaxSeats is set directly to id rather than incremented.
	/// </summary>
	public virtual void upgradeSeat()
	{
		GS.MaxSeats = id;
		switch (id)
		{
			case 2:
				GS.PlayerMoveSpeed -= 2;
				break;
			case 3:
				GS.PlayerMoveSpeed -= 3;
				break;
			case 4:
				GS.PlayerMoveSpeed -= 4;
				break;
		}
	}
}
