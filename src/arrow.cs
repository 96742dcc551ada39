/*
 * Chooses the environment for play with Next and Back arrows. They step a shared static index
 * through tex_scene, clamped at both ends, show the matching preview and save the index under
 * evirnment. Touches are hit-tested in Update, and mouse clicks arrive through OnMouseUp on
 * desktop only.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class arrow : MonoBehaviour
{
    public Arrows ArrowsType;

    public GUITexture gui_arrow;

    public Texture2D[] level_tex2d;

    public AudioClip click_ArrowsSound;

    public GUITexture gui_scene;

    public Texture2D[] tex_scene;

    /// <summary>
    /// Static so the Next and Back arrow instances step one shared index.
    /// </summary>
    [NonSerialized]
    public static int level_no;

    public GameObject next_arrow;

    public GameObject back_arrow;

    public arrow()
    {
        	ArrowsType = Arrows.Next;
    }

    public virtual void Start()
    {
        // Each arrow reloads the saved index, and a stored value beyond tex_scene throws on the
        // next line.
        level_no = PlayerPrefs.GetInt("evirnment");

        gui_scene.texture = tex_scene[level_no];
    }

    public virtual void btn_sound()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
            GetComponent<AudioSource>().PlayOneShot(click_ArrowsSound);
    }

    public virtual void Update()
    {
        if (Input.touchCount > 0)
        {
            int i = 0;

            Touch[] touches = Input.touches;

            for (int count = touches.Length; i < count; i++)
            {
                if (touches[i].phase == TouchPhase.Began &&
                    gui_arrow.HitTest(Input.touches[i].position))
                {
                    // Only touches play the click sound, because the mouse hover handlers swap
                    // textures without it.
                    btn_sound();
                    gui_arrow.texture = level_tex2d[1];
                }

                if (touches[i].phase == TouchPhase.Ended)
                {
                    if (gui_arrow.HitTest(Input.touches[i].position))
                        action_up();


                    gui_arrow.texture = level_tex2d[0];
                }
            }
        }
    }

    public virtual void OnMouseEnter()
    {
        gui_arrow.texture = level_tex2d[1];
    }

    public virtual void OnMouseExit()
    {
        gui_arrow.texture = level_tex2d[0];
    }

    public virtual void OnMouseUp()
    {
        if (!IsMobile())
            action_up();
    }

    /// <summary>
    /// Clamps rather than wraps. With four scenes, Next at 3 or Back at 0 leaves the index as it
    /// is, but the preview and preference are still rewritten.
    /// </summary>
    public virtual void action_up()
    {
        switch (ArrowsType)
        {
            case Arrows.Next:
                if (level_no < tex_scene.Length - 1)
                    level_no++;


                break;
            case Arrows.Back:
                if (level_no > 0)
                    level_no--;


                break;
        }

        gui_scene.texture = tex_scene[level_no];

        PlayerPrefs.SetInt("evirnment", level_no);
    }

    public virtual bool IsMobile()
    {
        bool isMobile = Application.platform == RuntimePlatform.IPhonePlayer;

        if (!isMobile)
        {
            isMobile = Application.platform == RuntimePlatform.Android;
        }

        return isMobile;
    }
}


[Serializable]
public enum Arrows
{
    Next = 0,
    Back = 1,
}
