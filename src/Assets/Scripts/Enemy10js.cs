/*
 * Places an enemy at a random spot, fits its scale to its texture's aspect ratio, bounces it along
 * z each frame, and runs a coroutine that pulses its size and spin and fires a missile. Start must
 * run first because it sets Dirz, the scale and the facing, then launches Animate. Update and
 * Animate do nothing unless GS.GamePaused is 0. Dirx is only read here, so at its default of 0 the
 * enemy moves along z only.
 */
using System;
using Boo.Lang.Runtime;
[System.Serializable]
public class Enemy10js : UnityEngine.MonoBehaviour
{
	public int id;
	public float Dirz;
	public int Dirx;
	public UnityEngine.GameObject Missile;
	public float orgx;
	public float orgz;
	public UnityEngine.AudioClip sndShoot;
	public Enemy10js() {}
	public virtual void Start()
	{
		id = 10;
		// The resource path is built from id, so id has to be assigned before this line.
		UnityEngine.Texture2D tempTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load(RuntimeServices.op_Addition("Enemies/Enemies/enemy", id.ToString()), typeof(UnityEngine.Texture2D));
		UnityEngine.Vector3 scale;
		if (tempTexture.width > tempTexture.height)
		{
			float scaleX = 0.75f;
			scale = transform.localScale;
			scale.x = scaleX;
			transform.localScale = scale;
			// The multiply by 0.75f happens first, so the int sizes divide as floats and are not
			// truncated; a 200x100 texture gives x 0.75 and z 0.375.
			float scaleZ = 0.75f * tempTexture.height / tempTexture.width;
			scale = transform.localScale;
			scale.z = scaleZ;
			transform.localScale = scale;
		}
		else
		{
			float scaleZ = 0.75f;
			scale = transform.localScale;
			scale.z = scaleZ;
			transform.localScale = scale;
			float scaleX = 0.75f * tempTexture.width / tempTexture.height;
			scale = transform.localScale;
			scale.x = scaleX;
			transform.localScale = scale;
		}
		renderer.material.mainTexture = tempTexture;
		// Random.Range with ints excludes its maximum, so x lands in -31..30 and z in -18..1.
		int startX = UnityEngine.Random.Range(-31, 31);
		UnityEngine.Vector3 position = transform.position;
		position.x = startX;
		transform.position = position;
		int startZ = UnityEngine.Random.Range(-18, 2);
		position = transform.position;
		position.z = startZ;
		transform.position = position;
		Dirz = -1;
		UnityEngine.Vector3 angles = transform.eulerAngles;
		angles.y = 180;
		transform.eulerAngles = angles;
		// orgx and orgz keep the aspect-fitted scale from before Animate starts changing it.
		orgx = transform.localScale.x;
		orgz = transform.localScale.z;
		StartCoroutine(Animate());
	}
	public virtual void Update()
	{
		if (GS.GamePaused == 0)
		{
			// Scaling by deltaTime keeps the speed per second the same at any frame rate: 5 units
			// along z and 3 times Dirx along x.
			float newZ = transform.position.z + Dirz * 5 * UnityEngine.Time.deltaTime;
			UnityEngine.Vector3 position = transform.position;
			position.z = newZ;
			transform.position = position;
			float newX = transform.position.x + Dirx * 3 * UnityEngine.Time.deltaTime;
			position = transform.position;
			position.x = newX;
			transform.position = position;
			// Dirz flips at z -19 and at z 5, so the enemy bounces between them and can overshoot
			// by one frame's step.
			if (!(transform.position.z >= -19))
			{
				Dirz = 1;
			}
			if (!(transform.position.z <= 5))
			{
				Dirz = -1;
			}
		}
	}
	public virtual System.Collections.IEnumerator Animate()
	{
		// Each 0.1 s tick, counts 1-5 shrink and turn one way, 6-15 grow and turn back, and 16-20
		// shrink again, all by 0.03. Scale and spin return to their start every 20 ticks, and the
		// shot at count 10 fires once per cycle.
		int dir = -1;
		int modecount = 0;
		while (true)
		{
			yield return new UnityEngine.WaitForSeconds(0.1f);
			// The wait still runs while paused, but paused ticks do not advance the cycle.
			if (GS.GamePaused == 0)
			{
				modecount++;
				float newScaleX = transform.localScale.x + dir * 0.03f;
				UnityEngine.Vector3 scale = transform.localScale;
				scale.x = newScaleX;
				transform.localScale = scale;
				float newScaleZ = transform.localScale.z + dir * 0.03f;
				scale = transform.localScale;
				scale.z = newScaleZ;
				transform.localScale = scale;
				transform.RotateAroundLocal(UnityEngine.Vector3.up, 0.1f * dir);
				if (modecount == 5)
				{
					dir = 1;
				}
				if (modecount == 15)
				{
					dir = -1;
				}
				if (modecount == 20)
				{
					modecount = 0;
				}
				if (modecount == 10)
				{
					audio.PlayOneShot(sndShoot, 1);
					// The missile spawns at the enemy with yaw 90 and is destroyed after 5 s.
					UnityEngine.GameObject M = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Missile, transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.Vector3 missileAngles = M.transform.eulerAngles;
					missileAngles.y = 90;
					M.transform.eulerAngles = missileAngles;
					Destroy(M, 5);
				}
			}
		}
	}
	public virtual void Main()
	{
	}
}
