/*
 * Plays the bowling game through the host's text commands: opening level selection, clicking a
 * level, swiping to throw, waiting and clicking pause-window buttons. The tests then check the
 * scene's texts, prefs, time scale and what was printed. Host's constructor calls Program.Start
 * for every test, so prefs set at the top of a test are read by the scene that Level then loads.
 * Throw waits 1.5 s so the ball has time to reach its hole before the score is read.
 */
using UnityEngine;
using Xunit;

public class GameTests : Host
{
    // Hole n (0-6, scores 10 20 30 40 50 70 100) lies under screen x 328 + 24n; a swipe up the lane throws.
    string Throw(int hole) => Run($"swipe {328 + 24 * hole} 40 {328 + 24 * hole} 400", "wait 1.5");

    /// <summary>
    /// Going through level selection makes the button store its number in the levelselect pref
    /// before the game scene loads.
    /// </summary>
    void Level(int level) => Run("load levelselection", "click level" + level);

    /// <summary>
    /// Found by path with inactive objects included, so this works while the panel is hidden.
    /// </summary>
    throwAllBall Game => Get<throwAllBall>("bowlingPanelModel");

    [Fact]
    public void LevelButtonStoresItsLevelAndLoadsTheGame()
    {
        Run("load levelselection");
        // Level 15 loads the scene named level3 and shows 26 balls.
        Assert.Contains("scene level3", Run("click level15"));
        Assert.Equal(15, Pref("levelselect"));
        Assert.Equal("26", Text("text_totalball"));
    }

    [Fact]
    public void SwipeThrowsTheChosenBallWhichScoresInItsHole()
    {
        PlayerPrefs.SetInt("current ball", 2);
        PlayerPrefs.SetInt("Ballm", 2);
        Level(1);
        Assert.Equal("4", Text("text_totalball"));
        Assert.Contains("fire", Throw(0));
        Assert.Equal("3", Text("text_totalball"));
        Assert.Equal("ball material 2", Get<Renderer>("ball(Clone)").material.name);
        // Hole 0 scores 10 against the level 1 target of 200.
        Assert.Equal("10/200", Text("text_score"));
        Assert.Null(Get<Animation>("Main Camera").playing);
        Throw(6);
        // 10 from hole 0 plus 100 from hole 6 gives 110, and the top hole also shakes the camera.
        Assert.Equal("110/200", Text("text_score"));
        Assert.True(Get<Animation>("Main Camera").IsPlaying("cameravibrator"));
    }

    [Fact]
    public void ShortSwipeThrowsNothing()
    {
        Level(1);
        Assert.DoesNotContain("fire", Run("swipe 400 40 400 60"));
        Assert.Equal("4", Text("text_totalball"));
    }

    [Fact]
    public void BonusHolesGiveABallAMultiplierAndTickets()
    {
        Level(2);
        Throw(0);
        Assert.True(Active("extra_multiple"));
        Throw(throwAllBall.randdom_multiple);
        Assert.Equal("2x", Text("text_multiple"));
        Assert.Equal(2, Game.no_multiple);
        Assert.True(Active("extraball"));
        int score = int.Parse(Text("text_score").Split('/')[0]), hole = throwAllBall.no_extraball;
        Throw(hole);
        Assert.Equal("4", Text("text_totalball"));
        // The 2x multiplier won earlier doubles this hole's score, and the extra ball puts the
        // count back up.
        Assert.Equal(score + 2 * Get<call_particals>("hole" + hole).scores, int.Parse(Text("text_score").Split('/')[0]));
        Throw(throwAllBall.no_ticket);
        Assert.Equal(5, Game.total_ticket);
    }

    [Fact]
    public void ExtraBallLeftFromAnEarlierGameGivesNoBall()
    {
        Level(2);
        Throw(0);
        Throw(0);
        int hole = throwAllBall.no_extraball;
        Run("click Pause", "click Mainmenu");
        Level(1);
        // no_extraball is static, so it survives the scene change. A throw into that hole in a new
        // game still costs a ball, leaving 3 of level 1's 4.
        Throw(hole);
        Assert.Equal("3", Text("text_totalball"));
    }

    [Fact]
    public void ReachingTheTargetCompletesTheLevel()
    {
        Level(1);
        Throw(6);
        Assert.False(Active("complete"));
        // 100 + 100 reaches exactly 200, which is enough to complete.
        Throw(6);
        Assert.True(Active("complete"));
        Assert.Equal("200", Text("complete/score"));
        Assert.Equal("200", Text("complete/best score"));
        Assert.Equal(200, Pref("highscore"));
        Assert.Equal(1, Pref("levels"));
    }

    [Fact]
    public void LastBallThatReachesTheTargetCompletesWithoutGameOverAndSavesTheTickets()
    {
        PlayerPrefs.SetInt("alltickets", 10);
        Level(1);
        Throw(throwAllBall.no_ticket);
        Throw(0);
        Throw(6);
        Assert.False(Active("complete"));
        // This fourth throw uses level 1's last ball, so Gameover is printed. The target is
        // already met, so after the wait the complete window shows instead of the pause window.
        Assert.Contains("Gameover", Throw(6));
        Run("wait 4");
        Assert.True(Active("complete"));
        Assert.False(Active("pausewindow"));
        Assert.Equal(10 + Game.total_ticket, Pref("alltickets"));
        Assert.Equal((10 + Game.total_ticket).ToString(), Text("complete/total tickets"));
    }

    [Fact]
    public void LastBallEndsTheGameInSlowMotionAndSavesTheTickets()
    {
        PlayerPrefs.SetInt("alltickets", 10);
        PlayerPrefs.SetInt("highscore", 20);
        Level(1);
        Throw(throwAllBall.no_ticket);
        Throw(0);
        Throw(0);
        // The last swipe is run without a wait so that the Gameover line is caught in this output.
        Assert.Contains("Gameover", Run("swipe 328 40 328 400"));
        Run("wait 1.5");
        // Mid-ending, time runs at 0.2. By 4 s in total it is back to 1 and the pause window shows
        // without Resume.
        Assert.Equal(0.2f, Time.timeScale);
        Assert.False(Active("pausewindow"));
        Run("wait 2.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Active("pausewindow"));
        Assert.False(Active("pausewindow/Resume"));
        Assert.True(Active("pausewindow/facebook"));
        // 10 saved tickets plus 5 from the ticket hole give 15.
        Assert.Equal(15, Pref("alltickets"));
        Assert.Equal("15", Text("pausewindow/total tickets"));
        Assert.True(Pref("highscore") > 20);
        Assert.Equal(Text("pausewindow/score"), Text("pausewindow/best score"));
        Assert.Contains("open https://www.facebook.com/examplegamepage", Run("click pausewindow/facebook"));
    }

    [Fact]
    public void PauseFreezesAndBlocksThrowsUntilResume()
    {
        Level(1);
        Throw(0);
        // Pausing shows an ad and stops time, and a swipe while paused throws nothing.
        Assert.Contains("ad: an ad would show here", Run("click Pause"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("pausewindow/Resume"));
        Assert.False(Active("pausewindow/facebook"));
        Assert.Equal("10", Text("pausewindow/score"));
        Assert.DoesNotContain("fire", Run("swipe 400 40 400 400"));
        Run("click Resume", "wait 0.3");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("pausewindow"));
        Assert.Contains("fire", Run("swipe 400 40 400 400"));
    }

    [Fact]
    public void PauseWindowButtonsLeaveOrReplay()
    {
        Level(1);
        // Leaving through Mainmenu also puts time scale back to 1 after the pause set it to 0.
        Assert.Contains("scene MAIN_menu", Run("click Pause", "click Mainmenu"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("scene level3", Run("load level3", "click Pause", "click replay"));
        Assert.Contains("scene levelselection", Run("click Pause", "click next"));
    }

    [Fact]
    public void ShownBallTakesTheChosenBallsMaterial()
    {
        PlayerPrefs.SetInt("Ballm", 4);
        Level(1);
        Assert.Equal("ball material 4", Get<Renderer>("ball").material.name);
    }

    [Fact]
    public void ParticlesHideOnceTheirAnimationHasEnded()
    {
        Level(1);
        Throw(0);
        // Particles spawned by the hit show at first and are hidden within a second.
        Assert.True(Active("particles(Clone)"));
        Run("wait 1");
        Assert.False(Active("particles(Clone)"));
    }
}
