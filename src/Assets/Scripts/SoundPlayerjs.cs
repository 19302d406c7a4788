/*
 * Holds six assigned clips and plays one on the attached AudioSource at full volume when its
 * matching method is called. PlayOneShot lets sounds overlap rather than cut each other off. Start
 * and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class SoundPlayerjs : MonoBehaviour
{
	public AudioClip sndCoin0;
	public AudioClip sndCoin1;
	public AudioClip sndCoin2;
	public AudioClip sndCoin3;
	public AudioClip sndPowerup;
	public AudioClip sndExplosion;

	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}

	public virtual void PlayCoin1()
	{
		audio.PlayOneShot(sndCoin1, 1);
	}
	
	public virtual void PlayCoin2()
	{
		audio.PlayOneShot(sndCoin2, 1);
	}
	
	public virtual void PlayCoin3()
	{
		audio.PlayOneShot(sndCoin3, 1);
	}
	
	public virtual void PlayCoin0()
	{
		audio.PlayOneShot(sndCoin0, 1);
	}
	
	public virtual void PlayPowerup()
	{
		audio.PlayOneShot(sndPowerup, 1);
	}
	
	public virtual void PlayExplosion()
	{
		audio.PlayOneShot(sndExplosion, 1);
	}
}
