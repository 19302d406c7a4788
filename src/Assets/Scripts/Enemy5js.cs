/*
 * Drives an enemy that appears at the left edge at a random depth and swells in size over about
 * 1.5 s. It then plays a sound, fires a missile and snaps back to its original scale, repeating
 * until it removes itself after 15 s. Start sizes and places the sprite, records the base scale,
 * starts Animate and schedules the destruction. Update rocks the heading using the modecount that
 * Animate advances. Both Animate and Update skip their work while GS.GamePaused is nonzero.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Enemy5js : MonoBehaviour
{
    public int id;

    public int Dirx;

    public int Dirz;

    public AudioClip sndShoot;

    public GameObject Missile;

    public float orgx;

    public float orgz;

    /// <summary>
    /// Animate advances this every 0.05 s and resets it at 30. Update reads its parity to choose
    /// the turn direction.
    /// </summary>
    public int modecount;

    public Enemy5js()
    {
    }

    public virtual void Start()
    {
        id = 5;
        Texture2D texture = (Texture2D)Resources.Load("Enemies/Enemies/enemy" + id.ToString(), typeof(Texture2D));
        Vector3 scale;
        // Sets the longer texture side to 0.2 and scales the other side to keep the aspect ratio.
        if (texture.width > texture.height)
        {
            scale = transform.localScale;
            scale.x = 0.2f;
            transform.localScale = scale;
            scale = transform.localScale;
            scale.z = 0.2f * texture.height / texture.width;
            transform.localScale = scale;
        }
        else
        {
            scale = transform.localScale;
            scale.z = 0.2f;
            transform.localScale = scale;
            scale = transform.localScale;
            scale.x = 0.2f * texture.width / texture.height;
            transform.localScale = scale;
        }
        renderer.material.mainTexture = texture;
        Vector3 position = transform.position;
        position.x = -31;
        transform.position = position;
        position = transform.position;
        position.z = Random.Range(-18, 2);
        transform.position = position;
        Vector3 angles = transform.eulerAngles;
        angles.y = 180;
        transform.eulerAngles = angles;
        // About one spawn in three gets Dirz = 1, since 33 of the values 1 to 99 are multiples of
        // 3.
        if (Random.Range(1, 100) % 3 == 0)
            Dirz = 1;
        else
            Dirz = -1;
        orgx = transform.localScale.x;
        orgz = transform.localScale.z;
        StartCoroutine(Animate());
        // The 15-second lifetime is set here without any reference to GS.GamePaused, unlike the
        // movement and animation.
        Destroy(gameObject, 15f);
    }

    public virtual void Update()
    {
        if (GS.GamePaused == 0)
            if (modecount % 2 == 0)
                transform.RotateAroundLocal(Vector3.up, 2 * Time.deltaTime);
            else
                transform.RotateAroundLocal(Vector3.down, 2 * Time.deltaTime);
    }

    public virtual IEnumerator Animate()
    {
        var timecount = 0;
        while (true)
        {
            yield return new WaitForSeconds(0.05f);
            if (GS.GamePaused == 0)
            {
                modecount++;
                timecount++;
                // Ticks 1 to 29 each grow the sprite by 5 percent. Just before a shot it is
                // therefore about 1.05^29, roughly 4.1 times its base size.
                if (modecount < 30)
                {
                    Vector3 scale = transform.localScale;
                    scale.x = transform.localScale.x * 1.05f;
                    transform.localScale = scale;
                    scale = transform.localScale;
                    scale.z = transform.localScale.z * 1.05f;
                    transform.localScale = scale;
                }
                // Fires every 30 unpaused ticks of 0.05 s, about every 1.5 s. Restoring orgx and
                // orgz then undoes the growth.
                if (modecount == 30)
                {
                    modecount = 0;
                    audio.PlayOneShot(sndShoot, 1f);
                    GameObject M = (GameObject)Instantiate(Missile, transform.position, Quaternion.identity);
                    Vector3 angles = M.transform.eulerAngles;
                    // Sets the missile heading to y = 180, unlike the 90 that Enemy4js uses.
                    angles.y = 180;
                    M.transform.eulerAngles = angles;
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
