using UnityEngine;

[System.Serializable]
public class GetFileNamejs : MonoBehaviour
{

    public TextMesh T;
    public AudioClip sndYes;
    public AudioClip sndNo;

    public virtual void Start()
    {

        ((TextMesh)GameObject.Find("LevelsCompleted").GetComponent(typeof(TextMesh))).text += (GS.CurrentLevel) + " out of 65";
        ((TextMesh)GameObject.Find("PlayerSpeed").GetComponent(typeof(TextMesh))).text += (GS.PlayerMoveSpeed);
        ((TextMesh)GameObject.Find("MaxSeats").GetComponent(typeof(TextMesh))).text += (GS.MaxSeats);
        ((TextMesh)GameObject.Find("FuelCapacity").GetComponent(typeof(TextMesh))).text += (GS.FuelMax);
        ((TextMesh)GameObject.Find("FuelUsage").GetComponent(typeof(TextMesh))).text += (GS.FuelUsage);
        ((TextMesh)GameObject.Find("MaxFare").GetComponent(typeof(TextMesh))).text += (GS.MaxFare);
        ((TextMesh)GameObject.Find("Money").GetComponent(typeof(TextMesh))).text += (GS.PlayerMoney);
        ((TextMesh)GameObject.Find("Score").GetComponent(typeof(TextMesh))).text += (GS.PlayerScore);

        ((TextMesh)GameObject.Find("FileName").GetComponent(typeof(TextMesh))).text = GS.FileName;
        T = (TextMesh)this.GetComponent(typeof(TextMesh));
    }

    public virtual void Update()
    {
        GS.TypeText(T, audio, sndYes, sndNo);
    }
}
