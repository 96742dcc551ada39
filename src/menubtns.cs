/*
 * Implements most menu buttons through one script, with BtnType choosing the behaviour in
 * action_up. The actions are loading scenes by name, setting single or double player mode before
 * gameplay, opening store pages and buying balls with tickets. Tickets and unlocks live in
 * PlayerPrefs under alltickets, isunlockball plus the ball number, and current ball. The static
 * is_child_window_show is cleared on Start and set by the buttons that open sub-windows, and
 * speaker reads it to ignore toggles.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class menubtns : MonoBehaviour
{
    public Btn BtnType;

    public GUITexture level_guitexture;

    public Texture2D[] level_tex2d;

    public AudioClip click_BtnSound;

    public AudioClip swipeSound;

    public GameObject gameobject;

    /// <summary>
    /// Static, so it spans all instances, and any menubtns Start resets it to false.
    /// </summary>
    [NonSerialized]
    public static bool is_child_window_show;

    /// <summary>
    /// One price label per ball, indexed like ticket_price and the isunlockball keys.
    /// </summary>
    public GameObject[] text_price;

    public int[] ticket_price;

    public int total_ticket;

    public GUIText text_totalticket;

    public GameObject btn_buy;

    public GameObject btn_ok;

    public menubtns()
    {
        	BtnType = Btn.Play;
    }

    public virtual void Start()
    {
        is_child_window_show = false;

        // Only the ok button sets up the shop view, so text_price needs six entries: a ball's
        // label is hidden once it is unlocked and shown otherwise.
        if (BtnType == Btn.ok)
        {
            for (int i = 0; i < 6; i++)
                if (PlayerPrefs.GetInt("isunlockball" + i) == 1)
                    text_price[i].active = false;
                 else
                    text_price[i].active = true;

            total_ticket = PlayerPrefs.GetInt("alltickets");
            text_totalticket.text = string.Empty + total_ticket;
        }
    }

    public virtual void btn_sound()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
            GetComponent<AudioSource>().PlayOneShot(click_BtnSound);

        Debug.Log("PlayerPrefs.GetInt(Speaker)   = " +
                  PlayerPrefs.GetInt("Speaker"));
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
                    btn_sound();
                    level_guitexture.texture = level_tex2d[1];
                }

                // Touches only change the texture, and the action itself starts solely from
                // OnMouseUp.
                if (touches[i].phase == TouchPhase.Ended)
                {
                    level_guitexture.texture = level_tex2d[0];
                }
            }
        }

        //back button
        if (BtnType == Btn.Play && Application.platform == RuntimePlatform.Android)
            if (Input.GetKeyUp(KeyCode.Escape))
                Application.Quit();

        // Every instance re-reads the balance each frame, so each needs text_totalticket assigned,
        // and labels follow purchases made by the Buy button.
        total_ticket = PlayerPrefs.GetInt("alltickets");
        text_totalticket.text = string.Empty + total_ticket;
    }

    public virtual void OnMouseEnter()
    {
        // Hover feedback applies on desktop only.
        if (!IsMobile())
        {
            btn_sound();
            level_guitexture.texture = level_tex2d[1];
        }
    }

    public virtual void OnMouseExit()
    {
        if (!IsMobile())
            level_guitexture.texture = level_tex2d[0];
    }

    public virtual void OnMouseUp()
    {
        action_up();
    }

    public virtual void action_up()
    {
        switch (BtnType)
        {
            case Btn.Play:
                // Branches that set gameobject active need it assigned for that button type, or
                // they throw before loading.
                gameobject.active = true;

                Application.LoadLevel("levelselection");

                break;
            case Btn.SelectLevel:
                is_child_window_show = true;

                break;
            case Btn.Score:
                gameobject.active = true;

                is_child_window_show = true;

                Debug.Log("Score");

                break;
            case Btn.Credit:
                gameobject.active = true;

                is_child_window_show = true;

                Debug.Log("credit");

                break;
            case Btn.MoreGames:
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");

                break;
            case Btn.RateUs:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.kickapp");

                break;
            case Btn.play_sinple_player:
                gameobject.active = true;

                // The mode is kept in a static field so it survives the load of GamePlay 1.
                set_score.play_status = Status.Single_player;

                Application.LoadLevel("GamePlay 1");

                break;
            case Btn.play_double_player:
                gameobject.active = true;

                set_score.play_status = Status.Double_player;

                Application.LoadLevel("GamePlay 1");

                break;
            case Btn.select_gamemode:
                gameobject.active = true;

                Application.LoadLevel("Select_player_mode");

                break;
            case Btn.Back:
                gameobject.active = true;

                Application.LoadLevel("MAIN_menu");

                break;
            case Btn.ok:
                gameobject.active = true;

                Application.LoadLevel("MAIN_menu");

                break;
            case Btn.Shop:
                gameobject.active = true;

                Application.LoadLevel("Select_scene");

                break;
            case Btn.Buy:
                // Buys the ball saved as current ball. With 50 tickets and a price of 30 the
                // balance becomes 20, the ball is marked unlocked and Buy is swapped for Ok. With
                // 20 tickets only the not-enough animation plays.
                int i = PlayerPrefs.GetInt("current ball");

                total_ticket = PlayerPrefs.GetInt("alltickets");

                if (total_ticket >= ticket_price[i])
                {
                    total_ticket -= ticket_price[i];

                    PlayerPrefs.SetInt("alltickets", total_ticket);

                    text_price[i].active = false;

                    text_totalticket.text = string.Empty + total_ticket;

                    PlayerPrefs.SetInt("isunlockball" + i, 1);

                    btn_ok.active = true;

                    btn_buy.active = false;
                }
                 else                    GameObject.Find("text_not enough money").GetComponent<Animation>()
                        .Play("ani notenoughticket");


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


/// <summary>
/// Unity stores these values as integers in scenes, so the numbering has to stay fixed.
/// </summary>
[Serializable]
public enum Btn
{
    SelectLevel = 0,
    Play = 1,
    next = 2,
    Score = 3,
    Setting = 4,
    Credit = 5,
    RateUs = 6,
    MoreGames = 7,
    MoreGamesGernal = 8,
    play_sinple_player = 9,
    play_double_player = 10,
    select_gamemode = 11,
    Back = 12,
    Buy = 13,
    ok = 14,
    Shop = 15,
}
