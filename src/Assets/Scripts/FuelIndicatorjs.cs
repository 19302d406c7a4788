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
				if ( ((int)((animateframe%2))) == ((int)(0)) ) {
					
					Color X;
					X = renderer.material.color;
					float A;
					A = X.a = .2f;
					renderer.material.color = X;
		
				}
				else {
					Color X;
					X = renderer.material.color;
					float A;
					A = X.a = 1;
					renderer.material.color = X;
				}
				animateframe++;
				float by = 0;
				by = GS.FuelCurrent + GS.FuelMax/50;
				if (!(((float)by) <= ((float)GS.FuelMax))) {
					by = GS.FuelMax;
					animateframe = 50;
				}
				GS.FuelCurrent = ((float)by);
			}
			if ( ((int)((animateframe))) == ((int)((50))) ) {
				animate = 0;
				animateframe = 0;
				float I;
				Vector3 X;
				X = transform.eulerAngles;
				I = X.y = 180;
				transform.eulerAngles = X;
				Color B;
				B = renderer.material.color;
				float H;
				H = B.a = 1;
				renderer.material.color = B;
			}
			if ( !(((float)((float)((GS.FuelCurrent)/((float)GS.FuelMax))) >= ((float).25f))) ) {
				float num = 0;
				num = ((float)(Mathf.PingPong(Time.time, duration) / duration));
				renderer.material.color = Color.Lerp(colorStart, colorEnd, num);
				if ( ((int)((normalmode))) == ((int)((0))) ) {
					
					float E;
					Vector3 X;
					X = transform.localScale;
					E = X.x = .585f;
					transform.localScale = X;
					float D;
					Vector3 B;
					B = transform.localScale;
					D = B.z = .819f;
					transform.localScale = B;
					normalmode = 1;
					audio.Play();
				}
			}
			else {
				if ( ((int)((normalmode))) == ((int)((1))) ) {
					
					renderer.material.color = Color.white;
					float F;
					Vector3 G;
					G = transform.localScale;
					F = G.x = .195f;
					transform.localScale = G;
					float H;
					Vector3 I;
					I = transform.localScale;
					H = I.z = .273f;
					transform.localScale = I;
					normalmode = 0;
					audio.Stop();
				}
			}
		}
	}
}
