/*
 * Drives a short-lived money effect: Start turns it to yaw 180 with no tilt and schedules its
 * removal after 1.25 seconds, while Update widens it along x and z each frame.
 */
using System;
using UnityEngine;
using UnityObject = UnityEngine.Object;

[Serializable]
public class MoneyFaderjs : MonoBehaviour
{
    public MoneyFaderjs()
    {
    }

    public virtual void Start()
    {
        int MyRotationX = 180;
        Vector3 angles = this.transform.eulerAngles;
        angles.y = MyRotationX;
        this.transform.eulerAngles = angles;
        angles = this.transform.eulerAngles;
        angles.x = 0;
        this.transform.eulerAngles = angles;
        angles = this.transform.eulerAngles;
        angles.z = 0;
        this.transform.eulerAngles = angles;
        UnityObject.Destroy(this.gameObject, 1.25f);
    }

    public virtual void Update()
    {
        Vector3 scale = this.transform.localScale;
        // Growth is per frame, not per second: at 60 fps about 75 frames pass before removal,
        // giving about 1.01^75, roughly 2.1 times the start size.
        scale.x = this.transform.localScale.x * 1.01f;
        this.transform.localScale = scale;
        scale = this.transform.localScale;
        scale.z = this.transform.localScale.z * 1.01f;
        this.transform.localScale = scale;
    }

    public virtual void Main()
    {
    }
}
