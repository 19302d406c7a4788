using UnityEngine;

[System.Serializable]
public class GetKeyjs : MonoBehaviour
{

    public TextMesh T;
    public AudioClip sndYes;
	public AudioClip sndNo;

    public virtual void Start() => T = (TextMesh)this.GetComponent(typeof(TextMesh));

    public virtual void Update() => GS.TypeText(T, audio, sndYes, sndNo);
}
