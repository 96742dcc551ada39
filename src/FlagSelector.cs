/*
 * Lets the player and opponent each pick a team flag with up and down arrows, where every arrow is
 * one FlagSelector whose BtnType names the side and direction. Both flag indices are static, so
 * all arrows share them, and they are saved to PlayerPrefs under playerteam and oppentsteam. A
 * click in action_up steps one index, skipping the slot the other side holds, then starts that
 * side's out animation. Update waits for it to finish, swaps the texture while the flag is hidden,
 * plays the in animation and returns to Default. Clicks are accepted again only after that.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class FlagSelector : MonoBehaviour
{
    /// <summary>
    /// Which of the four arrows this instance is; both action_up and swipe_sound branch on it.
    /// </summary>
    public click_state BtnType;

    public GUITexture pup_guitexture;

    public GUITexture pdown_guitexture;

    public GUITexture playerflages_guitexture;

    public GUITexture oppontflages_guitexture;

    /// <summary>
    /// Flag images indexed by team number; action_up keeps both indices within 0..5, so six entries
    /// are needed.
    /// </summary>
    public Texture2D[] flages_texture2d;

    public AudioClip click_BtnSound;

    public AudioClip swipeSound;

    public GameObject loading;

    public GameObject gameobject;

    /// <summary>
    /// Player's flag index, static so every arrow instance reads and changes the same value.
    /// </summary>
    [NonSerialized]
    public static int p_flage_no;

    /// <summary>
    /// Opponent's flag index, shared the same way and saved under oppentsteam.
    /// </summary>
    [NonSerialized]
    public static int op_flage_no;

    /// <summary>
    /// Up means the out animation is running and the texture swap is pending; down means the in
    /// animation is running.
    /// </summary>
    public click_state_player state_player;

    public click_state_oppont state_oppont;

    public FlagSelector()
    {
        	BtnType = click_state.p_up;
        	state_player = click_state_player.Default;
        	state_oppont = click_state_oppont.Default;
    }

    public virtual void btn_sound()
    {
        // Sound effects play only while the sound preference is exactly 1, the value speaker
        // writes when sound is on.
        if (PlayerPrefs.GetInt("sound") == 1)
            GetComponent<AudioSource>().PlayOneShot(click_BtnSound);
    }

    public virtual void swipe_sound()
    {
        // Limited to the p_up instance, so the swipe is not played again by each of the other
        // arrows.
        if (BtnType == click_state.p_up &&
            PlayerPrefs.GetInt("sound") == 1)
            GetComponent<AudioSource>().PlayOneShot(swipeSound);
    }

    public virtual void Start()
    {
        swipe_sound();

        p_flage_no = 0;

        // On the first run the sides are seeded with distinct defaults, 0 and 1, and the skip
        // logic in action_up then keeps them apart.
        if (!(PlayerPrefs.HasKey("playerteam")))
        {
            PlayerPrefs.SetInt("playerteam", 0);

            PlayerPrefs.SetInt("oppentsteam", 1);
        }

        p_flage_no = PlayerPrefs.GetInt("playerteam");

        op_flage_no = PlayerPrefs.GetInt("oppentsteam");

        // Stored indices go straight into the array, and a value outside flages_texture2d's bounds
        // throws IndexOutOfRangeException.
        playerflages_guitexture.texture = flages_texture2d[p_flage_no];

        oppontflages_guitexture.texture = flages_texture2d[op_flage_no];
    }

    public virtual void Update()
    {
        // Per-frame state machine that changes the texture only after the out animation ends, so
        // the new flag is never seen mid-animation.
        switch (state_player)
        {
            case click_state_player.Default:


                break;
            case click_state_player.up:
                if (!(GameObject.Find("selectionmenu/player").GetComponent<Animation>().IsPlaying("player_out")))
                {
                    playerflages_guitexture.texture = flages_texture2d[p_flage_no];

                    GameObject.Find("selectionmenu/player").GetComponent<Animation>().Play("player_in");

                    state_player = click_state_player.down;
                }


                break;
            case click_state_player.down:
                if (!(GameObject.Find("selectionmenu/player").GetComponent<Animation>().IsPlaying("player_in")))
                    state_player = click_state_player.Default;


                break;
        }

        switch (state_oppont)
        {
            case click_state_oppont.Default:
                // Returning here acts like break, because nothing follows the opponent switch.
                return;
            case click_state_oppont.up:
                if (!(GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().IsPlaying("opponent_out")))
                {
                    oppontflages_guitexture.texture = flages_texture2d[op_flage_no];

                    GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().Play("opponent_in");

                    state_oppont = click_state_oppont.down;
                }


                break;
            case click_state_oppont.down:
                if (!(GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().IsPlaying("opponent_in")))
                    state_oppont = click_state_oppont.Default;


                break;
        }
    }

    public virtual void OnMouseEnter()
    {
        btn_sound();
    }

    public virtual void OnMouseExit()
    {
    }

    public virtual void OnMouseUp()
    {
        action_up();
    }

    /// <summary>
    /// Moves one side's index by one, or by two when the adjacent slot belongs to the other side,
    /// staying within 0..5. Example: player 2 and opponent 3 with p_up gives player 4, while player
    /// 4 and opponent 5 changes nothing because 4 is not below 4.
    /// </summary>
    public virtual void action_up()
    {
        switch (BtnType)
        {
            case click_state.p_up:
                Debug.Log("up");

                // Ignored while a side's animation cycle is still running, so rapid clicks cannot
                // step twice.
                if (state_player == click_state_player.Default)
                    if (op_flage_no != p_flage_no + 1)
                    {
                        if (p_flage_no < 5)
                        {
                            p_flage_no++;

                            state_player = click_state_player.up;

                            PlayerPrefs.SetInt("playerteam", p_flage_no);

                            // The up paths also send resetflage to the object named flag.
                            GameObject.Find("flag").SendMessage("resetflage");

                            GameObject.Find("selectionmenu/player").GetComponent<Animation>().Play("player_out");
                        }
                    }
                     else if (p_flage_no < 4)
                    {
                        // The opponent holds the next slot, so the player jumps over it, and the
                        // p_flage_no < 4 guard keeps the result at most 5.
                        p_flage_no += 2;

                        PlayerPrefs.SetInt("playerteam", p_flage_no);

                        state_player = click_state_player.up;

                        GameObject.Find("flag").SendMessage("resetflage");

                        GameObject.Find("selectionmenu/player").GetComponent<Animation>().Play("player_out");
                    }


                break;

            case click_state.p_down:
                if (state_player == click_state_player.Default)
                    if (op_flage_no != p_flage_no - 1)
                    {
                        if (p_flage_no > 0)
                        {
                            p_flage_no--;

                            state_player = click_state_player.up;

                            PlayerPrefs.SetInt("playerteam", p_flage_no);

                            GameObject.Find("selectionmenu/player").GetComponent<Animation>().Play("player_out");
                        }
                    }
                     else if (p_flage_no > 1)
                    {
                        // Mirror of the up skip, where p_flage_no > 1 keeps the result at least 0.
                        // Example: player 3 and opponent 2 gives player 1.
                        p_flage_no -= 2;

                        state_player = click_state_player.up;

                        PlayerPrefs.SetInt("playerteam", p_flage_no);

                        GameObject.Find("selectionmenu/player").GetComponent<Animation>().Play("player_out");
                    }


                break;
            // Opponent arrows follow the same rules with the two indices' roles swapped, and they
            // write oppentsteam.
            case click_state.op_up:
                Debug.Log("up");

                if (state_oppont == click_state_oppont.Default)
                    if (p_flage_no != op_flage_no + 1)
                    {
                        if (op_flage_no < 5)
                        {
                            op_flage_no++;

                            state_oppont = click_state_oppont.up;

                            PlayerPrefs.SetInt("oppentsteam", op_flage_no);

                            GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().Play("opponent_out");
                        }
                    }
                     else if (op_flage_no < 4)
                    {
                        op_flage_no += 2;

                        PlayerPrefs.SetInt("oppentsteam", op_flage_no);

                        state_oppont = click_state_oppont.up;

                        GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().Play("opponent_out");
                    }


                break;
            case click_state.op_down:
                if (state_oppont == click_state_oppont.Default)
                    if (p_flage_no != op_flage_no - 1)
                    {
                        if (op_flage_no > 0)
                        {
                            op_flage_no--;

                            state_oppont = click_state_oppont.up;

                            PlayerPrefs.SetInt("oppentsteam", op_flage_no);

                            GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().Play("opponent_out");
                        }
                    }
                     else if (op_flage_no > 1)
                    {
                        op_flage_no -= 2;

                        state_oppont = click_state_oppont.up;

                        PlayerPrefs.SetInt("oppentsteam", op_flage_no);

                        GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().Play("opponent_out");
                    }


                break;
        }
    }

    /// <summary>
    /// True on the iPhone and Android player platforms and false everywhere else, the editor
    /// included.
    /// </summary>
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
/// Direction and side an arrow instance represents.
/// </summary>
[Serializable]
public enum click_state
{
    p_up = 0,
    p_down = 1,
    op_up = 2,
    op_down = 3,
}

[Serializable]
public enum click_state_oppont
{
    Default = 0,
    up = 1,
    down = 2,
}

[Serializable]
public enum click_state_player
{
    Default = 0,
    up = 1,
    down = 2,
}
