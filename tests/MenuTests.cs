/*
 * Checks the menu scenes through host commands. These cover the speaker toggle and its effect on
 * music in another scene, buttons that load scenes or open store pages, hover and touch
 * highlighting, and the Android back key. They also cover the scene preview arrows, buying a ball
 * in the shop, and the two team flag pickers. The starting scene is the main menu, and a pref set
 * before a load is what the loaded scene reads.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Host
{
    [Fact]
    public void SpeakerTogglesSoundAndTheMusic()
    {
        Assert.Equal(1, Pref("sound"));
        Assert.True(Get<AudioSource>("Music").isPlaying);
        Run("click speaker");
        Assert.Equal(0, Pref("sound"));
        Assert.Equal("sound off", Texture("speaker"));
        Assert.False(Get<AudioSource>("Music").isPlaying);
        // The sound pref carries across scenes, so the game music there stays silent after the
        // speaker turned sound off.
        Run("load Select_player_mode");
        Assert.False(Get<AudioSource>("game music").isPlaying);
        Run("load MAIN_menu", "click speaker");
        Assert.Equal(1, Pref("sound"));
        Assert.Equal("sound on", Texture("speaker"));
        Assert.True(Get<AudioSource>("Music").isPlaying);
        Run("load Select_player_mode");
        Assert.True(Get<AudioSource>("game music").isPlaying);
    }

    [Fact]
    public void SpeakerDoesNothingWhileAChildWindowIsOpen()
    {
        // With the score panel open the speaker click is ignored, so sound stays 1.
        Run("click Score", "click speaker");
        Assert.True(Active("Score panel"));
        Assert.Equal(1, Pref("sound"));
        Assert.True(Get<AudioSource>("Music").isPlaying);
    }

    [Fact]
    public void MenuButtonsLoadScenesOpenStorePagesAndShowTickets()
    {
        Assert.Contains("scene levelselection", Run("click Play"));
        // Scene 0, loaded by number, is the starting menu again.
        Assert.Contains("scene Select_scene", Run("load 0", "click Shop"));
        Assert.Contains("scene MAIN_menu", Run("click OK"));
        Assert.Contains("scene Select_player_mode", Run("click select_gamemode"));
        Assert.Contains("scene MAIN_menu", Run("click Back"));
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", Run("click MoreGames"));
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.kickapp", Run("click RateUs"));
        PlayerPrefs.SetInt("alltickets", 42);
        // A frame is run so the scene picks up the changed pref before its text is read.
        Engine.Frame();
        Assert.Equal("42", Text("text_totalticket"));

        // Hover is simulated by sending OnMouseEnter straight to the button, which also plays the
        // click sound.
        Engine.Find("Shop", true).SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
        Assert.Equal("Shop selected", Texture("Shop"));
        Assert.Equal("click", Get<AudioSource>("Shop").lastOneShot.name);
        var gui = Engine.Find("Play", true).transform.position;
        // A GUI position is a fraction of the screen, so it is scaled by Screen.width and
        // Screen.height to give the touch in pixels.
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(gui.x * Screen.width, gui.y * Screen.height) } };
        Engine.Frame();
        Assert.Equal("Play selected", Texture("Play"));
    }

    [Fact]
    public void BackKeyQuitsOnlyOnAndroid()
    {
        Assert.DoesNotContain("quit", Run("key Escape"));
        // Escape quits once the platform is set to Android, and Engine.quit records it.
        Assert.Contains("quit", Run("platform Android", "key Escape"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ArrowsStepThroughScenePreviewsWithinBounds()
    {
        Run("load levelselection", "click arrow Back");
        Assert.Equal("scene 0", Texture("scene preview"));
        // Back at preview 0 stays at 0. Three Next clicks go 1, 2 and 2, so 2 is the last, and the
        // evirnment pref follows each shown preview.
        Run("click arrow Next", "click arrow Next", "click arrow Next");
        Assert.Equal("scene 2", Texture("scene preview"));
        Assert.Equal(2, Pref("evirnment"));
        Run("click arrow Back");
        Assert.Equal("scene 1", Texture("scene preview"));
        Assert.Equal(1, Pref("evirnment"));
    }

    [Fact]
    public void ShopSelectsBuysAndUnlocksABall()
    {
        PlayerPrefs.SetInt("alltickets", 120);
        Run("load Select_scene", "click ball2");
        Assert.True(Active("light2"));
        Assert.False(Active("light0"));
        // The selected ball spins at 200 while the others spin at 10.
        Assert.Equal(200, Get<Rotate>("ball2").speed);
        Assert.Equal(10, Get<Rotate>("ball0").speed);
        Assert.Equal(2, Pref("current ball"));
        Assert.Equal(2, Pref("Ballm"));
        Assert.True(Active("Buy"));
        Assert.False(Active("OK"));

        Run("click Buy");
        // 120 tickets less 20 left means ball 2 cost 100.
        Assert.Equal(20, Pref("alltickets"));
        Assert.Equal(1, Pref("isunlockball2"));
        Assert.False(Active("price2"));
        Assert.True(Active("OK"));
        Assert.False(Active("Buy"));
        // After a reload, isunlockball2 keeps ball 2's price hidden while ball 1's still shows.
        Run("load Select_scene");
        Assert.False(Active("price2"));
        Assert.True(Active("price1"));
    }

    [Fact]
    public void BuyWithTooFewTicketsSaysSo()
    {
        PlayerPrefs.SetInt("alltickets", 10);
        // 10 tickets is too few for ball 3, so nothing is spent or unlocked and Buy stays shown.
        Run("load Select_scene", "click ball3", "click Buy");
        Assert.True(Get<Animation>("text_not enough money").IsPlaying("ani notenoughticket"));
        Assert.Equal(10, Pref("alltickets"));
        Assert.Equal(0, Pref("isunlockball3"));
        Assert.True(Active("Buy"));
    }

    [Fact]
    public void KickPlayLoadsSceneOneAfterASecondAndBackClosesTheTeamPanel()
    {
        // The play button loads the next scene a second later, so nothing loads by 0.9 s and it
        // has loaded by 1.1 s.
        Assert.DoesNotContain("scene", Run("click GameObject/btn_play", "wait 0.9"));
        Assert.Contains("scene levelselection", Run("wait 0.2"));

        // After team 2 is picked, Back closes the team panel and every main button returns to its
        // normal animation.
        Run("load 0", "click p_up", "wait 1", "click btn_back", "wait 1");
        Assert.False(Active("selectionmenu"));
        Assert.Equal("flag 2", Texture("flag"));
        foreach (var name in new[] { "btn_play", "btn_team", "btn_setting" })
            Assert.True(Get<Animation>("GameObject/" + name).IsPlaying(name + "_normal"));
    }

    [Fact]
    public void FlagsStepSkippingTheOtherSide()
    {
        Assert.Equal((0, 1), (Pref("playerteam"), Pref("oppentsteam")));
        // Defaults are player 0 and opponent 1, so p_up skips 1 and lands on 2.
        Run("click p_up");
        Assert.Equal(2, Pref("playerteam"));
        Assert.Equal("flag 2", Texture("flag"));
        Assert.True(Get<Animation>("selectionmenu/player").IsPlaying("player_out"));
        Assert.Equal("flag 0", Texture("selectionmenu/player"));
        // The panel keeps the old flag while player_out plays and switches after half a second as
        // player_in starts.
        Run("wait 0.5");
        Assert.Equal("flag 2", Texture("selectionmenu/player"));
        Assert.True(Get<Animation>("selectionmenu/player").IsPlaying("player_in"));

        // From 1, op_down lands on 0, which is free now that the player is on 2.
        Run("click op_down", "wait 1");
        Assert.Equal(0, Pref("oppentsteam"));
        Assert.Equal("flag 0", Texture("selectionmenu/opponent"));
    }

    [Fact]
    public void FlagsStayAtTheirBoundsAndBesideTheOtherSide()
    {
        PlayerPrefs.SetInt("playerteam", 1);
        PlayerPrefs.SetInt("oppentsteam", 0);
        // Going down from 1 would reach the opponent's 0 with nothing below it, so the player
        // stays at 1.
        Run("load 0", "click p_down", "wait 1");
        Assert.Equal(1, Pref("playerteam"));
        // From 0, op_up skips the player's 1 and lands on 2.
        Run("click op_up", "wait 1");
        Assert.Equal(2, Pref("oppentsteam"));

        PlayerPrefs.SetInt("playerteam", 5);
        PlayerPrefs.SetInt("oppentsteam", 4);
        // At 5 and 4 neither up button moves: 5 is the top, and the opponent can't pass the player
        // there.
        Run("load 0", "click p_up", "click op_up", "wait 1");
        Assert.Equal((5, 4), (Pref("playerteam"), Pref("oppentsteam")));
    }

    [Fact]
    public void GameModesSetThePlayStatusAndLoadTheGame()
    {
        // Each mode sets the static set_score.play_status, which outlives the scene load.
        Assert.Contains("scene GamePlay 1", Run("load Select_player_mode", "click single player"));
        Assert.Equal(Status.Single_player, set_score.play_status);
        Run("load Select_player_mode", "click double player");
        Assert.Equal(Status.Double_player, set_score.play_status);
    }
}
