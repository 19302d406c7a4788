/*
 * Makes a wall appear: Start disables its collider and sets a small x and z scale, and Animate
 * grows it by 10% every 0.05 seconds for ten steps. It then sets the final size and enables
 * collision, so the wall cannot be hit while it grows. The growth does not check GS.GamePaused.
 */
using UnityEngine;
using System.Collections;
using System; 

[System.Serializable]
public class DynamicWalljs : MonoBehaviour
{

    public virtual void Start()
    {
	   	collider.enabled = false;
	    this.transform.localScale = new Vector3(0.15f, this.transform.localScale.y, this.transform.localScale.z);
		this.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, 0.25f);
        StartCoroutine(Animate());
    }

    public virtual IEnumerator Animate()
    {
    	int count = 0;
        while (true)
        {
			yield return new WaitForSeconds(0.05f);
            // After ten x1.1 steps, x reaches 0.15 x 2.59 ≈ 0.39 and z reaches 0.25 x 2.59 ≈ 0.65.
            this.transform.localScale = new Vector3(this.transform.localScale.x * 1.1f, this.transform.localScale.y, this.transform.localScale.z);
			this.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z * 1.1f);
	       	count++;
			if (count == 10)
			{
				break;
			}
       	}
	    // The fixed final scale of 0.32 by 0.492 replaces the grown values before the collider is
	    // turned on.
	    this.transform.localScale = new Vector3(0.32f, this.transform.localScale.y, this.transform.localScale.z);
		this.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, 0.492f);
	    collider.enabled = true;
		yield break;
        
    }
}
