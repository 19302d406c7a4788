/*
 * Manages the shop background and the state of its four upgrade rows: engine, seat, enhance and
 * capacity. On start it copies GS.PlayerMoney into the MoneyGUI display and gives every upgrade
 * button a Status and look based on the tiers stored in GS. ShopButtonjs calls SetButtonStatus
 * again after each purchase. Hovering the background un-highlights any highlighted button, using
 * the same MouseOverMe latch as ShopButtonjs. Buttons are located by name and by the "shopbutton"
 * tag, so those objects must exist and be active in the scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ShopMenuScreenjs : MonoBehaviour
{

	/// <summary>
	/// Hover latch for the background; ShopButtonjs.OnMouseOver clears it so that the next
	/// background hover resets button highlights again.
	/// </summary>
	public int MouseOverMe = 0;

	/// <summary>
	/// Status must be assigned before any click, because ShopButtonjs chooses its click branch from
	/// it.
	/// </summary>
	public virtual void Start()
	{
		MoneyGUIjs ms = ((MoneyGUIjs) (GameObject.Find("MoneyGUI").GetComponent("MoneyGUIjs")));
		ms.ScreenValue = GS.PlayerMoney;
		SetButtonStatus();
	}
	
	/// <summary>
	/// Slides the object 3 units toward negative z every 0.02 s for ten steps, 30 units in total.
	/// It then snaps z to a fixed value, so the end position does not depend on where it started.
	/// Must be run as a coroutine.
	/// </summary>
	public virtual IEnumerator Animate()
	{
		var framecount = 0;
		Vector3 position;
		do
		{
			yield return new WaitForSeconds(0.02f);
			var newZ = (gameObject.transform.position.z - 3);
			position = gameObject.transform.position;
			position.z = newZ;
			gameObject.transform.position = position;
			framecount++;
		}
		while (!((framecount == 10)));
		position = gameObject.transform.position;
		position.z = -5.309364f;
		gameObject.transform.position = position;
	}
	
	public virtual void OnMouseOver()
	{
		// Acts only on entering the background, so the reset loop is not repeated on every hover
		// frame.
		if ((MouseOverMe == 0))
		{
			GameObject go;
			ShopButtonjs btn;
			var index = 0;
			var buttons = GameObject.FindGameObjectsWithTag("shopbutton");
			var count = buttons.Length;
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
		}
		MouseOverMe = 1;
	}
	
	/// <summary>
	/// Every row follows the same three steps over its tier numbers. Tiers above current + 1 are
	/// shrunk to 0.25, given the cancel icon and Status 1. The tier at current + 1 is enlarged to
	/// 0.45 with the buy icon and Status 0, unless the row is at its top tier. Tiers up to current
	/// get the tick icon, size 0.25 and Status -1. For example, CurrentEngine 3 leaves btnEngine5–7
	/// locked, btnEngine4 buyable and btnEngine1–3 owned.
	/// </summary>
	public virtual void SetButtonStatus()
	{
		int i;
		ShopButtonjs btn = null;
		// The engine row spans 1 to 7. At CurrentEngine 0 only btnEngine1 is buyable. At 7 nothing
		// is locked or buyable, and all seven are ticked.
		i = 7;
		while ((i > (GS.CurrentEngine + 1)))
		{
			var button = GameObject.Find("btnEngine" + i);
			var scale = button.transform.localScale;
			scale.x = 0.25f;
			button.transform.localScale = scale;
			scale = button.transform.localScale;
			scale.z = 0.25f;
			button.transform.localScale = scale;
			// The status icon lives on a child named "Stat"; the button's own texture is left to
			// ShopButtonjs hover handling.
			button.transform.Find("Stat").renderer.material.mainTexture = (Texture2D) Resources.Load("upgrades/cancel", typeof(Texture2D));
			btn = ((ShopButtonjs) (button.GetComponent("ShopButtonjs")));
			btn.Status = 1;
			i--;
		}
		if ((GS.CurrentEngine != 7))
		{
			var button = GameObject.Find("btnEngine" + (GS.CurrentEngine + 1));
			var scale = button.transform.localScale;
			scale.x = 0.45f;
			button.transform.localScale = scale;
			scale = button.transform.localScale;
			scale.z = 0.45f;
			button.transform.localScale = scale;
			button.transform.Find("Stat").renderer.material.mainTexture = (Texture2D) Resources.Load("upgrades/buy", typeof(Texture2D));
			btn = ((ShopButtonjs) (button.GetComponent("ShopButtonjs")));
			btn.Status = 0;
		}
		i = 1;
		while ((i < (GS.CurrentEngine + 1)))
		{
			var button = GameObject.Find("btnEngine" + i);
			var scale = button.transform.localScale;
			scale.x = 0.25f;
			button.transform.localScale = scale;
			scale = button.transform.localScale;
			scale.z = 0.25f;
			button.transform.localScale = scale;
			button.transform.Find("Stat").renderer.material.mainTexture = (Texture2D) Resources.Load("upgrades/tick", typeof(Texture2D));
			btn = ((ShopButtonjs) (button.GetComponent("ShopButtonjs")));
			btn.Status = -1;
			i++;
		}
		// The seat row has buttons 2 to 4 only. With MaxSeats 1, the locked loop covers 4 and 3,
		// btnSeat2 becomes buyable, and the tick loop, starting at 2, marks nothing.
		i = 4;
		while ((i > (GS.MaxSeats + 1)))
		{
			var button = GameObject.Find("btnSeat" + i);
			var scale = button.transform.localScale;
			scale.x = 0.25f;
			button.transform.localScale = scale;
			scale = button.transform.localScale;
			scale.z = 0.25f;
			button.transform.localScale = scale;
			button.transform.Find("Stat").renderer.material.mainTexture = (Texture2D) Resources.Load("upgrades/cancel", typeof(Texture2D));
			btn = ((ShopButtonjs) (button.GetComponent("ShopButtonjs")));
			btn.Status = 1;
			i--;
		}
		if ((GS.MaxSeats != 4))
		{
			var button = GameObject.Find("btnSeat" + (GS.MaxSeats + 1));
			var scale = button.transform.localScale;
			scale.x = 0.45f;
			button.transform.localScale = scale;
			scale = button.transform.localScale;
			scale.z = 0.45f;
			button.transform.localScale = scale;
			button.transform.Find("Stat").renderer.material.mainTexture = (Texture2D) Resources.Load("upgrades/buy", typeof(Texture2D));
			btn = ((ShopButtonjs) (button.GetComponent("ShopButtonjs")));
			btn.Status = 0;
		}
		i = 2;
		while ((i < (GS.MaxSeats + 1)))
		{
			var button = GameObject.Find("btnSeat" + i);
			var scale = button.transform.localScale;
			scale.x = 0.25f;
			button.transform.localScale = scale;
			scale = button.transform.localScale;
			scale.z = 0.25f;
			button.transform.localScale = scale;
			button.transform.Find("Stat").renderer.material.mainTexture = (Texture2D) Resources.Load("upgrades/tick", typeof(Texture2D));
			btn = ((ShopButtonjs) (button.GetComponent("ShopButtonjs")));
			btn.Status = -1;
			i++;
		}
		// The enhance row spans 1 to 7 like the engine row, keyed on GS.CurrentEnhance.
		i = 7;
		while ((i > (GS.CurrentEnhance + 1)))
		{
			var button = GameObject.Find("btnEnhance" + i);
			var scale = button.transform.localScale;
			scale.x = 0.25f;
			button.transform.localScale = scale;
			scale = button.transform.localScale;
			scale.z = 0.25f;
			button.transform.localScale = scale;
			button.transform.Find("Stat").renderer.material.mainTexture = (Texture2D) Resources.Load("upgrades/cancel", typeof(Texture2D));
			btn = ((ShopButtonjs) (button.GetComponent("ShopButtonjs")));
			btn.Status = 1;
			i--;
		}
		if ((GS.CurrentEnhance != 7))
		{
			var button = GameObject.Find("btnEnhance" + (GS.CurrentEnhance + 1));
			var scale = button.transform.localScale;
			scale.x = 0.45f;
			button.transform.localScale = scale;
			scale = button.transform.localScale;
			scale.z = 0.45f;
			button.transform.localScale = scale;
			button.transform.Find("Stat").renderer.material.mainTexture = (Texture2D) Resources.Load("upgrades/buy", typeof(Texture2D));
			btn = ((ShopButtonjs) (button.GetComponent("ShopButtonjs")));
			btn.Status = 0;
		}
		i = 1;
		while ((i < (GS.CurrentEnhance + 1)))
		{
			var button = GameObject.Find("btnEnhance" + i);
			var scale = button.transform.localScale;
			scale.x = 0.25f;
			button.transform.localScale = scale;
			scale = button.transform.localScale;
			scale.z = 0.25f;
			button.transform.localScale = scale;
			button.transform.Find("Stat").renderer.material.mainTexture = (Texture2D) Resources.Load("upgrades/tick", typeof(Texture2D));
			btn = ((ShopButtonjs) (button.GetComponent("ShopButtonjs")));
			btn.Status = -1;
			i++;
		}
		// The capacity row has six tiers, so both the starting index and the top-tier check use 6.
		i = 6;
		while ((i > (GS.CurrentCapacity + 1)))
		{
			var button = GameObject.Find("btnCapacity" + i);
			var scale = button.transform.localScale;
			scale.x = 0.25f;
			button.transform.localScale = scale;
			scale = button.transform.localScale;
			scale.z = 0.25f;
			button.transform.localScale = scale;
			button.transform.Find("Stat").renderer.material.mainTexture = (Texture2D) Resources.Load("upgrades/cancel", typeof(Texture2D));
			btn = ((ShopButtonjs) (button.GetComponent("ShopButtonjs")));
			btn.Status = 1;
			i--;
		}
		if ((GS.CurrentCapacity != 6))
		{
			var button = GameObject.Find("btnCapacity" + (GS.CurrentCapacity + 1));
			var scale = button.transform.localScale;
			scale.x = 0.45f;
			button.transform.localScale = scale;
			scale = button.transform.localScale;
			scale.z = 0.45f;
			button.transform.localScale = scale;
			button.transform.Find("Stat").renderer.material.mainTexture = (Texture2D) Resources.Load("upgrades/buy", typeof(Texture2D));
			btn = ((ShopButtonjs) (button.GetComponent("ShopButtonjs")));
			btn.Status = 0;
		}
		i = 1;
		while ((i < (GS.CurrentCapacity + 1)))
		{
			var button = GameObject.Find("btnCapacity" + i);
			var scale = button.transform.localScale;
			scale.x = 0.25f;
			button.transform.localScale = scale;
			scale = button.transform.localScale;
			scale.z = 0.25f;
			button.transform.localScale = scale;
			button.transform.Find("Stat").renderer.material.mainTexture = (Texture2D) Resources.Load("upgrades/tick", typeof(Texture2D));
			btn = ((ShopButtonjs) (button.GetComponent("ShopButtonjs")));
			btn.Status = -1;
			i++;
		}
	}
}
