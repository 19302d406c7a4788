/*
 * Moves a missile ahead at 30 units a second and reacts to what it hits by tag substring: walls,
 * traps, bombs and enemies make it explode, moving walls and traps get stopmove set to 150, and
 * bombs and enemies are destroyed for score.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityObject = UnityEngine.Object;

[Serializable]
public class Missilejs : MonoBehaviour
{
    public GameObject Explosion;
    public AudioClip sndExplosion;

    public Missilejs()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        this.transform.Translate(Vector3.forward * 30 * Time.deltaTime);
    }

    public virtual void OnTriggerEnter(Collider myTrigger)
    {
        GameObject KillObj = myTrigger.gameObject;
        string Mytag = myTrigger.tag;
        // Tags are matched with Contains, so "movingwall" and "movingtrap" also explode here
        // before the checks below set their stopmove.
        if (Mytag.Contains("wall") || Mytag.Contains("trap") || Mytag.Contains("bomb") || Mytag.Contains("enemy"))
        {
            GameObject.Find("SoundPlayer").audio.PlayOneShot(this.sndExplosion);
            Vector3 vectorClone = new Vector3();
            vectorClone.x = KillObj.transform.position.x;
            vectorClone.z = KillObj.transform.position.z;
            vectorClone.y = 2;
            // Destroy takes effect at the end of the frame, so the checks below still run.
            UnityObject.Destroy(this.gameObject);
            GameObject exobj = UnityObject.Instantiate(this.Explosion, vectorClone, Quaternion.identity) as GameObject;
            UnityObject.Destroy(exobj, 2);
        }
        if (Mytag.Contains("movingwall"))
        {
            MovingWalljs wallscript = KillObj.GetComponent("MovingWalljs") as MovingWalljs;
            wallscript.stopmove = 150;
        }
        if (Mytag.Contains("movingtrap"))
        {
            MovingTrap1js trapscript = KillObj.GetComponent("MovingTrap1js") as MovingTrap1js;
            trapscript.stopmove = 150;
        }
        if (Mytag.Contains("bomb") || Mytag.Contains("enemy"))
        {
            UnityObject.Destroy(KillObj);
            // Only an exact "enemy" tag adds a kill; each bomb or enemy hit adds 10 score and one
            // to ShowLifePowerUp.
            if (Mytag == "enemy") GS.EnemiesKilled++;
            GS.ShowLifePowerUp++;
            GS.PlayerScore += 10;
        }
    }

    public virtual void Main()
    {
    }
}
