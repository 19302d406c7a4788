/*
 * Picks and plays one of three music loops when the level starts, moving on to the next loop every
 * third level.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MusicPlayerjs : MonoBehaviour
{
    public AudioClip sndLoop1;
    public AudioClip sndLoop2;
    public AudioClip sndLoop3;

    public MusicPlayerjs()
    {
    }

    public virtual void Start()
    {
        // Levels 1, 4, 7 and so on give 0 here and advance the track, wrapping 3 back to 1; a
        // value outside 1 to 3 matches no case and leaves the clip unchanged.
        int modvalue = (GS.CurrentLevel - 1) % 3;
        if (modvalue == 0)
        {
            GS.CurrentMusic++;
            if (GS.CurrentMusic == 4)
                GS.CurrentMusic = 1;
        }
        switch (GS.CurrentMusic)
        {
            case 1:
                this.audio.clip = sndLoop1;
                break;

            case 2:
                this.audio.clip = sndLoop2;
                break;

            case 3:
                this.audio.clip = sndLoop3;
                break;
        }
        this.audio.Play();
    }

    public virtual void Main()
    {
    }
}
