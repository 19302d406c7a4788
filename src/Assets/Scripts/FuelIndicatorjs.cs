/*
 * Animates the fuel gauge icon from the shared fuel values in GS and does nothing while the game
 * is paused. Setting animate to 1 starts a refill: the icon spins and blinks while FuelMax/50 is
 * added to FuelCurrent each frame. After 50 frames it restores its rotation and opacity.
 * Separately, below a quarter fuel it flashes, grows and plays its sound, reverting when fuel
 * recovers.
 */
using UnityEngine;
using System; 

[Serializable]
public class FuelIndicatorjs : MonoBehaviour {
	public int animate = 0;
	public int animateframe = 0;
	public Color colorStart = new Color32(255, 0, 0, 255);
	public Color colorEnd = new Color32(0, 0, 0, 0);
	public float duration = 0.1f;
	public int normalmode = 0;
	public virtual void Update (  ) {
		if ( GS.GamePaused  ==  0 ) {
			if ( animate  ==  1 ) {
				transform.RotateAroundLocal(Vector3.up, 0.5f);
				if ( animateframe%2 == 0 ) {
					
					Color X;
					X = renderer.material.color;
					X.a = .2f;
					renderer.material.color = X;
		
				}
				else {
					Color X;
					X = renderer.material.color;
					X.a = 1;
					renderer.material.color = X;
				}
				animateframe++;
				float by = 0;
				by = GS.FuelCurrent + GS.FuelMax/50;
				// A refill that would pass FuelMax is clamped, and animateframe is set to 50,
				// which ends the animation in this same frame.
				if (!(by <= GS.FuelMax)) {
					by = GS.FuelMax;
					animateframe = 50;
				}
				GS.FuelCurrent = by;
			}
			if ( animateframe == 50 ) {
				animate = 0;
				animateframe = 0;
				Vector3 X;
				X = transform.eulerAngles;
				X.y = 180;
				transform.eulerAngles = X;
				Color B;
				B = renderer.material.color;
				B.a = 1;
				renderer.material.color = B;
			}
			if ( !(GS.FuelCurrent/GS.FuelMax >= .25f) ) {
				float lerp = 0;
				lerp = Mathf.PingPong(Time.time, duration) / duration;
				renderer.material.color = Color.Lerp(colorStart, colorEnd, lerp);
				// normalmode makes the grow-and-play and shrink-and-stop steps run once per
				// crossing of the 25% line. The large scale of .585 by .819 is three times the
				// normal .195 by .273.
				if ( normalmode == 0 ) {
					
					Vector3 X;
					X = transform.localScale;
					X.x = .585f;
					transform.localScale = X;
					Vector3 B;
					B = transform.localScale;
					B.z = .819f;
					transform.localScale = B;
					normalmode = 1;
					audio.Play();
				}
			}
			else {
				if ( normalmode == 1 ) {
					
					renderer.material.color = Color.white;
					Vector3 G;
					G = transform.localScale;
					G.x = .195f;
					transform.localScale = G;
					Vector3 I;
					I = transform.localScale;
					I.z = .273f;
					transform.localScale = I;
					normalmode = 0;
					audio.Stop();
				}
			}
		}
	}
}
