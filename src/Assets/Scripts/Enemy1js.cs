/*
 * Sends an enemy from x -31, at a random z, toward +x, fitting its scale to its texture. A 0.1 s
 * coroutine wobbles its size and z position, fires with a sound every two seconds and removes the
 * enemy once it leaves the box x -32..32, z -22..5. Start sets the facing and OrgLocZ before
 * launching Animate. Update and Animate skip their work unless GS.GamePaused is 0.
 */
using System;
using Boo.Lang.Runtime;
[System.Serializable]
public class Enemy1js : UnityEngine.MonoBehaviour
{
	public int id;
	public UnityEngine.GameObject Missile;
	public float OrgLocZ;
	public UnityEngine.AudioClip sndShoot;
	public Enemy1js() {}
	public virtual void Start()
	{
		id = 1;
		UnityEngine.Texture2D tempTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load(RuntimeServices.op_Addition("Enemies/Enemies/enemy", id.ToString()), typeof(UnityEngine.Texture2D));
		UnityEngine.Vector3 scale;
		if (tempTexture.width > tempTexture.height)
		{
			float scaleX = 0.6f;
			scale = transform.localScale;
			scale.x = scaleX;
			transform.localScale = scale;
			// The longer side gets 0.6 and the other keeps the ratio; a 200x100 texture gives x
			// 0.6 and z 0.3.
			float scaleZ = 0.6f * tempTexture.height / tempTexture.width;
			scale = transform.localScale;
			scale.z = scaleZ;
			transform.localScale = scale;
		}
		else
		{
			float scaleZ = 0.6f;
			scale = transform.localScale;
			scale.z = scaleZ;
			transform.localScale = scale;
			float scaleX = 0.6f * tempTexture.width / tempTexture.height;
			scale = transform.localScale;
			scale.x = scaleX;
			transform.localScale = scale;
		}
		renderer.material.mainTexture = tempTexture;
		int startX = -31;
		UnityEngine.Vector3 position = transform.position;
		position.x = startX;
		transform.position = position;
		// The int maximum is exclusive, so z starts in -18..1.
		int startZ = UnityEngine.Random.Range(-18, 2);
		position = transform.position;
		position.z = startZ;
		transform.position = position;
		UnityEngine.Vector3 angles = transform.eulerAngles;
		angles.y = 180;
		transform.eulerAngles = angles;
		// OrgLocZ fixes the centre of the z jitter, so the enemy keeps its lane while crossing.
		OrgLocZ = transform.position.z;
		StartCoroutine(Animate());
	}
	public virtual void Update()
	{
		if (GS.GamePaused == 0)
		{
			// Start turned the enemy 180 degrees about y, so local left in Translate is world +x
			// at 5 units per second.
			transform.Translate(UnityEngine.Vector3.left * 5 * UnityEngine.Time.deltaTime);
		}
	}
	public virtual System.Collections.IEnumerator Animate()
	{
		int timecount = 0;
		int modecount = 0;
		while (true)
		{
			yield return new UnityEngine.WaitForSeconds(0.1f);
			if (GS.GamePaused == 0)
			{
				modecount++;
				timecount++;
				// Counts 1-10 shrink and 11-20 grow by 0.02, and the reset comes at 20, so the
				// scale dips by 0.2 and recovers every two seconds.
				if (modecount < 11)
				{
					float newScaleX = transform.localScale.x - 0.02f;
					UnityEngine.Vector3 scale = transform.localScale;
					scale.x = newScaleX;
					transform.localScale = scale;
					float newScaleZ = transform.localScale.z - 0.02f;
					scale = transform.localScale;
					scale.z = newScaleZ;
					transform.localScale = scale;
				}
				else
				{
					float newScaleX = transform.localScale.x + 0.02f;
					UnityEngine.Vector3 scale = transform.localScale;
					scale.x = newScaleX;
					transform.localScale = scale;
					float newScaleZ = transform.localScale.z + 0.02f;
					scale = transform.localScale;
					scale.z = newScaleZ;
					transform.localScale = scale;
				}
				// z alternates 0.3 either side of OrgLocZ, and the reset at 20 lands on an even
				// count, so the pattern stays unbroken.
				if (modecount % 2 == 0)
				{
					float newZ = OrgLocZ - 0.3f;
					UnityEngine.Vector3 position = transform.position;
					position.z = newZ;
					transform.position = position;
				}
				else
				{
					float newZ = OrgLocZ + 0.3f;
					UnityEngine.Vector3 position = transform.position;
					position.z = newZ;
					transform.position = position;
				}
				// The shot fires with the reset, once per 20 unpaused ticks. The missile takes yaw
				// 90 and is destroyed after 2.5 s.
				if (modecount == 20)
				{
					modecount = 0;
					audio.PlayOneShot(sndShoot, 1);
					UnityEngine.GameObject M = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Missile, transform.position, UnityEngine.Quaternion.identity);
					UnityEngine.Vector3 missileAngles = M.transform.eulerAngles;
					missileAngles.y = 90;
					M.transform.eulerAngles = missileAngles;
					Destroy(M, 2.5f);
				}
				// Leaving the box on any side destroys the object and ends this coroutine through
				// yield break.
				if (transform.position.z < -22 || (transform.position.z > 5 || (transform.position.x < -32 || !(transform.position.x <= 32))))
				{
					Destroy(gameObject);
					yield break;
				}
			}
		}
	}
	public virtual void Main()
	{
	}
}
