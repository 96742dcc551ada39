/*
 * Starts or stops the attached music to match the sound preference, where music_off only stops it
 * when sound is 0.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class musicplay : MonoBehaviour
{
    public virtual void Start()
    {
        GetComponent<AudioSource>().Stop();

        music_on();
    }

    public virtual void music_on()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
            GetComponent<AudioSource>().Play();
         else            GetComponent<AudioSource>().Stop();
    }

    public virtual void music_off()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
            GetComponent<AudioSource>().Stop();
    }
}
