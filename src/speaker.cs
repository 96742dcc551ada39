/*
 * Toggles the global sound preference from a speaker icon. It swaps the icon between level_tex2d
 * entries 0 (on) and 1 (off) and uses SendMessage to tell the object named Music to turn music on
 * or off.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class speaker : MonoBehaviour
{
    public GUITexture guitexture;

    public Texture2D[] level_tex2d;

    public AudioClip click_BtnSound;

    public virtual void Start()
    {
        // On the first run sound defaults to on, and set_music is sent before the on/off message
        // below.
        if (!(PlayerPrefs.HasKey("sound")))
        {
            PlayerPrefs.SetInt("sound", 1);

            GameObject.Find("Music").SendMessage("set_music");
        }

        if (PlayerPrefs.GetInt("sound") == 1)
        {
            guitexture.texture = level_tex2d[0];

            Debug.Log("soundonn");

            GameObject.Find("Music").SendMessage("set_music_on");
        }
         else
        {
            guitexture.texture = level_tex2d[1];

            Debug.Log("soundoff");

            GameObject.Find("Music").SendMessage("set_music_off");
        }
    }

    public virtual void Bg_MusicPlay()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
            GetComponent<AudioSource>().Play();
         else            GetComponent<AudioSource>().Stop();
    }

    public virtual void OnMouseUp()
    {
        // Toggles are ignored while a menubtns sub-window is open.
        if (!menubtns.is_child_window_show)
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                guitexture.texture = level_tex2d[1];

                // Other scripts play audio only when sound equals 1, so this 0 silences effects
                // and music alike.
                PlayerPrefs.SetInt("sound", 0);

                GameObject.Find("Music").SendMessage("set_music_off");

                GetComponent<AudioSource>().Stop();
            }
             else
            {
                guitexture.texture = level_tex2d[0];

                PlayerPrefs.SetInt("sound", 1);

                // The click plays only when turning sound on, after the preference has been set.
                GetComponent<AudioSource>().PlayOneShot(click_BtnSound);

                GameObject.Find("Music").SendMessage("set_music_on");
            }
    }
}
