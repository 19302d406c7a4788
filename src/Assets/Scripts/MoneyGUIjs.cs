/*
 * Shows money in a TextMesh that steps one unit every 0.1 seconds toward GS.PlayerMoney instead of
 * jumping.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class MoneyGUIjs : MonoBehaviour
{
    public int ScreenValue;

    public MoneyGUIjs()
    {
    }

    public virtual void Start()
    {
        this.StartCoroutine(this.UpdateScreenValue());
    }

    public virtual IEnumerator UpdateScreenValue()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            // For example, going from 3 to 7 takes four ticks, 0.4 seconds; when the values are
            // equal the text is just rewritten.
            if (this.ScreenValue < GS.PlayerMoney)
                this.ScreenValue++;
            else if (this.ScreenValue > GS.PlayerMoney)
                this.ScreenValue--;
            (this.GetComponent(typeof(TextMesh)) as TextMesh).text = this.ScreenValue.ToString();
        }
    }

    public virtual void Main()
    {
    }
}
