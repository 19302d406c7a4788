/*
 * Moves a missile straight ahead, and on touching a trigger whose tag contains "bomb" destroys
 * itself and the bomb, plays an explosion sound and leaves an explosion there for two seconds;
 * every fifth such kill adds one to the player's money.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityObject = UnityEngine.Object;

[Serializable]
public class MissileBjs : MonoBehaviour
{
    public GameObject Explosion;
    public AudioClip sndExplosion;

    public MissileBjs()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Forward at 30 units a second along its own heading, whatever the frame rate.
        this.transform.Translate(Vector3.forward * 30 * Time.deltaTime);
    }

    public virtual void OnTriggerEnter(Collider myTrigger)
    {
        GameObject KillObj = myTrigger.gameObject;
        string Mytag = myTrigger.tag;
        if (Mytag.Contains("bomb"))
        {
            GS.BonusBombShoot++;
            // GS.BonusBombShoot counts kills toward the bonus; at 5 it pays one unit of money and
            // restarts at 0.
            if (GS.BonusBombShoot == 5)
            {
                GS.PlayerMoney++;
                GS.BonusBombShoot = 0;
            }
            GameObject.Find("SoundPlayer").audio.PlayOneShot(this.sndExplosion);
            Vector3 vectorClone = new Vector3();
            vectorClone.x = KillObj.transform.position.x;
            vectorClone.z = KillObj.transform.position.z;
            vectorClone.y = 2;
            // Destroy takes effect at the end of the frame, so the lines below still run and can
            // read KillObj's position.
            UnityObject.Destroy(this.gameObject);
            GameObject exobj = UnityObject.Instantiate(this.Explosion, vectorClone, Quaternion.identity) as GameObject;
            UnityObject.Destroy(exobj, 2);
            UnityObject.Destroy(KillObj);
        }
    }

    public virtual void Main()
    {
    }
}
