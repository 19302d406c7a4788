/*
 * Shows the average frame rate on this object's TextMesh. Each frame adds its instant rate to a
 * running sum. Once updateInterval seconds have passed, it writes the mean and clears the sums.
 */
using System;
using UnityEngine;

[Serializable]
public class fps : MonoBehaviour
{
    public float updateInterval;

    private float accum;

    private int frames;

    private float timeleft;

    public fps()
    {
        updateInterval = 0.500f;
    }

    public virtual void Start()
    {
        timeleft = updateInterval;
    }

    public virtual void Update()
    {
        timeleft -= Time.deltaTime;
        // Each frame adds its own rate. At deltaTime 1/60 and timeScale 1 that is 60 per frame, so
        // the shown mean is 60.00.
        accum += Time.timeScale / Time.deltaTime;
        frames++;
        // This also fires when timeleft is exactly 0.
        if (!(timeleft > 0))
        {
            ((TextMesh)GetComponent(typeof(TextMesh))).text = string.Empty + (accum / frames).ToString("f2");
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }

    public virtual void Main()
    {
    }
}
