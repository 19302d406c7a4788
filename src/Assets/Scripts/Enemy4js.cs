/*
 * Drives a stationary enemy placed at a random point that cycles a four-frame texture animation,
 * throbs in size and fires a missile every 30 animation ticks. Start sizes and places the sprite,
 * records its base scale and starts Animate. Update rocks its heading using the modecount that
 * Animate advances. Animate swaps frames, scales the sprite and fires every 0.1 s. All of this is
 * skipped while GS.GamePaused is nonzero. Missile and sndShoot must be assigned, and the object
 * needs an AudioSource for the shot sound.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Enemy4js : MonoBehaviour
{
    public int id;

    public float Dirz;

    public GameObject Missile;

    /// <summary>
    /// Base x and z scale recorded in Start. Animate restores them after each shot because the
    /// scale drifts upward between shots.
    /// </summary>
    public float orgx;

    public float orgz;

    public AudioClip sndShoot;

    /// <summary>
    /// Shared tick counter: Animate increments and resets it, and Update reads its parity to pick
    /// the turn direction.
    /// </summary>
    public int modecount;

    public Enemy4js()
    {
    }

    public virtual void Start()
    {
        id = 4;
        // Loads the first animation frame. Animate loads later frames by number.
        Texture2D texture = (Texture2D)Resources.Load("Enemies/Enemies/enemy41", typeof(Texture2D));
        Vector3 scale;
        if (texture.width > texture.height)
        {
            scale = transform.localScale;
            scale.x = 0.15f;
            transform.localScale = scale;
            scale = transform.localScale;
            scale.z = 0.15f * texture.height / texture.width;
            transform.localScale = scale;
        }
        else
        {
            scale = transform.localScale;
            scale.z = 0.15f;
            transform.localScale = scale;
            scale = transform.localScale;
            scale.x = 0.15f * texture.width / texture.height;
            transform.localScale = scale;
        }
        renderer.material.mainTexture = texture;
        Vector3 position = transform.position;
        // Integer overloads of Random.Range, so x is a whole number from -31 to 30 and z from -18
        // to 1.
        position.x = Random.Range(-31, 31);
        transform.position = position;
        position = transform.position;
        position.z = Random.Range(-18, 2);
        transform.position = position;
        Dirz = -1;
        Vector3 angles = transform.eulerAngles;
        angles.y = 180;
        transform.eulerAngles = angles;
        orgx = transform.localScale.x;
        orgz = transform.localScale.z;
        StartCoroutine(Animate());
    }

    public virtual void Update()
    {
        // The turn direction flips on every 0.1 s tick, so the sprite rocks back and forth rather
        // than spinning.
        if (GS.GamePaused == 0)
            if (modecount % 2 == 0)
                transform.RotateAroundLocal(Vector3.up, 2 * Time.deltaTime);
            else
                transform.RotateAroundLocal(Vector3.down, 2 * Time.deltaTime);
    }

    public virtual IEnumerator Animate()
    {
        var timecount = 0;
        var frame = 1;
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            if (GS.GamePaused == 0)
            {
                // Frame is incremented before use and wraps from 5 back to 1, so frames load in
                // the order 2, 3, 4, 1, 2.
                frame++;
                if (frame == 5)
                    frame = 1;
                Texture2D T = (Texture2D)Resources.Load("Enemies/Enemies/enemy4" + frame.ToString(), typeof(Texture2D));
                renderer.material.mainTexture = T;
                modecount++;
                timecount++;
                // Each shrink by 0.95 is followed by a growth by 1.15, a net factor of 1.0925 per
                // pair. The sprite therefore swells over the cycle until the reset below.
                if (modecount % 2 == 0)
                {
                    Vector3 scale = transform.localScale;
                    scale.x = transform.localScale.x * 0.95f;
                    transform.localScale = scale;
                    scale = transform.localScale;
                    scale.z = transform.localScale.z * 0.95f;
                    transform.localScale = scale;
                }
                else
                {
                    Vector3 scale = transform.localScale;
                    scale.x = transform.localScale.x * 1.15f;
                    transform.localScale = scale;
                    scale = transform.localScale;
                    scale.z = transform.localScale.z * 1.15f;
                    transform.localScale = scale;
                }
                // Reached every 30 unpaused ticks, about every 3 seconds. Tick 30 is even, so the
                // shrink above runs just before the scale is restored.
                if (modecount == 30)
                {
                    audio.PlayOneShot(sndShoot, 1f);
                    modecount = 0;
                    GameObject M = (GameObject)Instantiate(Missile, transform.position, Quaternion.identity);
                    Vector3 angles = M.transform.eulerAngles;
                    angles.y = 90;
                    M.transform.eulerAngles = angles;
                    // Each missile gets a 3-second lifetime from the moment it spawns.
                    Destroy(M, 3f);
                    Vector3 scale = transform.localScale;
                    scale.x = orgx;
                    transform.localScale = scale;
                    scale = transform.localScale;
                    scale.z = orgz;
                    transform.localScale = scale;
                }
            }
        }
    }
}
