/*
 * Runs a menu button that responds to both touch and mouse. While it is pressed it shows a
 * highlighted texture and plays a click sound. Touches are hit-tested in Update, and desktop mouse
 * releases come through OnMouseUp. Both paths start the action_up coroutine, which after one
 * second either loads scene 1 (Play) or hides a panel and restores the main menu buttons' idle
 * animations (Back).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MainMenuButton : MonoBehaviour
{
    public Btns BtnType;

    public GUITexture level_guitexture;

    /// <summary>
    /// Index 0 is the normal texture and index 1 the pressed one.
    /// </summary>
    public Texture2D[] level_tex2d;

    public AudioClip click_BtnSound;

    public AudioClip swipeSound;

    public GameObject loading;

    public GameObject gameobject;

    public MainMenuButton()
    {
        	BtnType = Btns.Play;
    }

    public virtual void Start()
    {
        swipe_sound();

        Debug.Log("presssesd");
    }

    public virtual void btn_sound()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
            GetComponent<AudioSource>().PlayOneShot(click_BtnSound);
    }

    public virtual void swipe_sound()
    {
        if (BtnType == Btns.Play &&
            PlayerPrefs.GetInt("sound") == 1)
            GetComponent<AudioSource>().PlayOneShot(swipeSound);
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
                    level_guitexture.HitTest(Input.touches[i].position))
                {
                    level_guitexture.texture = level_tex2d[1];

                    btn_sound();
                }

                // A touch that ends off the button still restores the normal texture but does not
                // start the action.
                if (touches[i].phase == TouchPhase.Ended)
                {
                    if (level_guitexture.HitTest(Input.touches[i].position))
                        StartCoroutine(action_up());


                    level_guitexture.texture = level_tex2d[0];
                }
            }
        }
    }

    public virtual void OnMouseEnter()
    {
        btn_sound();
        level_guitexture.texture = level_tex2d[1];
    }

    public virtual void OnMouseExit()
    {
        level_guitexture.texture = level_tex2d[0];
    }

    public virtual void OnMouseUp()
    {
        // On mobile platforms the touch loop in Update starts the action instead.
        if (!IsMobile())
            StartCoroutine(action_up());
    }

    public virtual IEnumerator action_up()
    {
        // Each press starts its own coroutine, so a second press within this second also runs its
        // branch.
        yield return new WaitForSeconds(1);

        switch (BtnType)
        {
            case Btns.Play:
                swipe_sound();

                // The loading object is shown before Application.LoadLevel swaps the scene.
                loading.active = true;

                Application.LoadLevel(1);

                break;
            case Btns.Back:
                // Back hides the panel in gameobject and replays the normal animations of three
                // buttons found by path, and GameObject.Find returning null for any of them
                // throws.
                gameobject.active = false;

                GameObject.Find("flag").SendMessage("resetflage");

                GameObject.Find("GameObject/btn_play").GetComponent<Animation>()
                    .Play("btn_play_normal");

                GameObject.Find("GameObject/btn_team").GetComponent<Animation>()
                    .Play("btn_team_normal");

                GameObject.Find("GameObject/btn_setting").GetComponent<Animation>()
                    .Play("btn_setting_normal");

                break;
        }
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
public enum Btns
{
    Play = 0,
    Back = 1,
}
