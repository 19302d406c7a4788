/*
 * Drives an enemy that spawns at the right edge at a random depth and flies straight left at a
 * fixed speed. Along the way it jitters in z around its spawn depth and pulses in size. Start
 * sizes, places and faces the sprite and records the spawn depth. Update moves it and removes it
 * past x = -32. Animate adds the jitter and pulse every 0.1 s while GS.GamePaused is 0.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Enemy3js : MonoBehaviour
{
    public int id;

    /// <summary>
    /// Spawn z. Animate always measures the jitter from this value, so any z drift is overwritten
    /// each tick.
    /// </summary>
    public float OrgLocZ;

    public Enemy3js()
    {
    }

    public virtual void Start()
    {
        id = 3;
        Texture2D texture = (Texture2D)Resources.Load("Enemies/Enemies/enemy" + id.ToString(), typeof(Texture2D));
        Vector3 scale;
        // Fits the texture into 0.75 units on its longer side while keeping the aspect ratio.
        if (texture.width > texture.height)
        {
            scale = transform.localScale;
            scale.x = 0.75f;
            transform.localScale = scale;
            scale = transform.localScale;
            scale.z = 0.75f * texture.height / texture.width;
            transform.localScale = scale;
        }
        else
        {
            scale = transform.localScale;
            scale.z = 0.75f;
            transform.localScale = scale;
            scale = transform.localScale;
            scale.x = 0.75f * texture.width / texture.height;
            transform.localScale = scale;
        }
        renderer.material.mainTexture = texture;
        Vector3 position = transform.position;
        position.x = 31;
        transform.position = position;
        position = transform.position;
        position.z = Random.Range(-18, 2);
        transform.position = position;
        Vector3 angles = transform.eulerAngles;
        angles.y = 180;
        transform.eulerAngles = angles;
        OrgLocZ = transform.position.z;
        StartCoroutine(Animate());
    }

    public virtual void Update()
    {
        // Translate works in local space. With the y rotation of 180 set in Start, local right
        // points toward world -x, so the enemy moves left at 10 units per second.
        if (GS.GamePaused == 0)
            transform.Translate(Vector3.right * 10f * Time.deltaTime);
        // This removal check runs even while paused, unlike the movement above.
        if (!(transform.position.x >= -32))
            Destroy(gameObject);
    }

    public virtual IEnumerator Animate()
    {
        var timecount = 0;
        var modecount = 0;
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            if (GS.GamePaused == 0)
            {
                modecount++;
                timecount++;
                // Five ticks of shrinking by 0.01 and turning one way, then five of growing and
                // turning back, so each cycle nets to zero.
                if (modecount < 6)
                {
                    Vector3 scale = transform.localScale;
                    scale.x = transform.localScale.x - 0.01f;
                    transform.localScale = scale;
                    scale = transform.localScale;
                    scale.z = transform.localScale.z - 0.01f;
                    transform.localScale = scale;
                    transform.RotateAroundLocal(Vector3.up, 0.05f);
                }
                else
                {
                    Vector3 scale = transform.localScale;
                    scale.x = transform.localScale.x + 0.01f;
                    transform.localScale = scale;
                    scale = transform.localScale;
                    scale.z = transform.localScale.z + 0.01f;
                    transform.localScale = scale;
                    transform.RotateAroundLocal(Vector3.down, 0.05f);
                }
                // Alternates z between 0.3 below and 0.3 above the spawn depth on each tick, a
                // 0.6-unit shake. Trace: modecount 10 is even, so z is set low before the counter
                // resets to 0, and the next tick (1) sets it high.
                if (modecount % 2 == 0)
                {
                    Vector3 position = transform.position;
                    position.z = OrgLocZ - 0.3f;
                    transform.position = position;
                }
                else
                {
                    Vector3 position = transform.position;
                    position.z = OrgLocZ + 0.3f;
                    transform.position = position;
                }
                if (modecount == 10)
                    modecount = 0;
            }
        }
    }
}
