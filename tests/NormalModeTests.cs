/*
 * Plays the normal mode through Player and checks how rounds grow, the level thresholds, the clock
 * running out, the chain of continues after a loss, pause, the interstitial counter, dark mode and
 * the heart. Some tests set the right-press count just before a round so that the round's own
 * steps cross a threshold. TenPoints brings a game to level two before the tests that need it.
 */
using UnityEngine;
using Xunit;

public class NormalModeTests
{
    static BehaviorM Game { get { return BehaviorM.BehaviorMInstance; } }

    // Plays rounds of 1, 2, 3 and 4 steps: 10 right presses.
    static void TenPoints()
    {
        Player.Do("play");
        for (int i = 0; i < 4; i++) Player.Round();
    }

    [Fact]
    public void RoundGrowsByOneStepAndEndsOnAWrongPress()
    {
        Player.Boot();
        Assert.Contains("[ad] banner shown", Player.Do("play"));
        Assert.Single(Player.Round());
        // Between rounds the colour buttons take no presses, so a press at this point finds
        // nothing to click.
        Assert.Contains("nothing to click", Player.Do("wait 0.8", "verde"));
        Assert.Equal(2, Player.Round().Length);
        // The rounds of one and two steps give 3 points, and the next pattern has three steps.
        Assert.Equal("3", Host.Shown("puntaje"));
        string[] pattern = Player.Pattern();
        Assert.Equal(3, pattern.Length);

        // Wrong returns the first of the four base colours that differs from the colour asked for.
        Assert.Contains("[sound] fxError", Player.Do(Player.Wrong(pattern[0])));
        Player.Do("wait 0.6");
        Assert.NotNull(Host.Shown("decideMenuUI"));
        Assert.NotNull(Host.Shown("menuButton"));
        // With no stored lives, the decide menu offers only the menu button and no continue.
        Assert.Null(Host.Shown("continuaButton"));

        Player.Do("menu");
        Assert.Equal("Normal", Host.Shown("newHighScoretxt"));
        Player.Do("ok");
        Assert.Equal("3", Host.Shown("HighScore"));
    }

    [Fact]
    public void LevelsRiseAt10And55And120And210WhereTheFifthColourComesIn()
    {
        Player.Boot();
        Player.Do("play");
        Game.buenosclicks = 9;
        // Each count is set so that the next round's steps reach the threshold exactly: 9 + 1 =
        // 10, 53 + 2 = 55, 117 + 3 = 120, 206 + 4 = 210.
        Player.Round();
        Assert.Equal("2", Host.Shown("levelBarText"));
        Game.buenosclicks = 53;
        Player.Round();
        Assert.Equal("3", Host.Shown("levelBarText"));
        Game.buenosclicks = 117;
        Player.Round();
        Assert.Equal("4", Host.Shown("levelBarText"));
        Assert.Null(Host.Shown("morado"));
        Game.buenosclicks = 206;
        Player.Round();
        Assert.Equal("5", Host.Shown("levelBarText"));

        // At level five the pattern starts over at one step, and the fifth button appears.
        Assert.Single(Player.Pattern());
        Assert.NotNull(Host.Shown("morado"));
    }

    [Fact]
    public void ClockRunningOutOpensTheDecideMenuWithTheTenSecondsTexts()
    {
        Player.Boot();
        TenPoints();
        // Twenty seconds is enough for the clock to run out; the warning animation and sound come
        // first.
        string shown = Player.Do("wait 20");
        Assert.Contains("[anim] reloj relojanim", shown);
        Assert.Contains("[sound] fxPreTime", shown);
        Assert.NotNull(Host.Shown("decideMenuUI"));
        Assert.NotNull(Host.Shown("tensecondstxt"));
        Assert.NotNull(Host.Shown("tensecondstxt2"));
    }

    [Fact]
    public void LosingOffersAStoredLifeThenAVideoThenNoAds()
    {
        Player.Boot();
        TenPoints();
        PlayerPrefs.SetInt("vidas", 777);
        Player.Lose();
        // The test expects "1" from this stored value.
        Assert.Equal("1", Host.Shown("VidasLeftTxt"));
        Assert.Null(Host.Shown("menuButton"));
        Assert.Null(Host.Shown("continuaButton"));
        Player.Do("life");
        Assert.Equal(0, PlayerPrefs.GetInt("vidas"));
        Assert.Null(Host.Shown("decideMenuUI"));
        // The continue resumes at the round after the four already played.
        Assert.Equal(5, Player.Round().Length);
        Player.Do("pause");
        Assert.NotNull(Host.Shown("menuPausaUI"));
        Player.Do("resume");

        Player.Lose();
        // With no stored lives left, "life" leaves the decide menu open, and the video becomes the
        // next offer.
        Player.Do("life");
        Assert.NotNull(Host.Shown("decideMenuUI"));
        // The rewarded video still plays after the "offline" command.
        Assert.Contains("[ad] rewarded video", Player.Do("offline", "watch"));
        Assert.Equal(6, Player.Round().Length);

        Player.Lose();
        Assert.NotNull(Host.Shown("Noadstxt"));
        Assert.NotNull(Host.Shown("menuButton"));
        // After a second continue, "watch" plays no ad and the menu stays open.
        Assert.DoesNotContain("[ad]", Player.Do("watch"));
        Assert.NotNull(Host.Shown("decideMenuUI"));
    }

    [Fact]
    public void PauseStopsClockAndPatternAndEveryTenthRestartShowsAnInterstitial()
    {
        Player.Boot();
        Player.Do("play");
        Player.Round();
        Player.Do("wait 0.6", "pause");
        string clock = Host.Shown("reloj");
        // While paused, no panel lights up and the clock does not move.
        Assert.DoesNotContain("Pressed", Player.Do("wait 2"));
        Assert.Equal(clock, Host.Shown("reloj"));
        Assert.Contains("Pressed", Player.Do("resume", "wait 2"));

        PlayerPrefs.SetInt("rSToAd", 8);
        // The stored counter starts at 8, so the first restart brings no ad and the second shows
        // the interstitial and resets the counter to 0.
        Assert.DoesNotContain("[ad] interstitial", Player.Do("pause", "restart"));
        Assert.Contains("[ad] interstitial", Player.Do("pause", "restart"));
        Assert.Equal(0, PlayerPrefs.GetInt("rSToAd"));

        Player.Round();
        Player.Do("pause", "menu");
        // Choosing menu from pause ends the game and records the score of 1 as the best.
        Assert.Equal("1", Host.Shown("newpuntajeHighScoretxt"));
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void DarkModeStartsAt56AndTheHeartAt66EmptiesAndGivesALife()
    {
        Player.Boot();
        Player.Do("play");
        Game.buenosclicks = 55;
        // The one-step round takes the count from 55 to 56, which starts dark mode.
        Player.Round();
        Assert.NotNull(Host.Shown("panelObscuro"));
        Assert.Null(Host.Shown("buttonCorazon"));
        Game.buenosclicks = 64;
        // The two-step round takes the count from 64 to 66, which shows the heart.
        Player.Round();
        Assert.NotNull(Host.Shown("buttonCorazon"));

        Player.Do("heart");
        // The test expects this stored value after the heart is pressed.
        Assert.Equal(777, PlayerPrefs.GetInt("vidas"));
        Player.Do("wait 3.2");
        Assert.Null(Host.Shown("buttonCorazon"));
        // Dark mode ends on its own within about eleven seconds of the heart press, even though no
        // round is played.
        Player.Do("wait 8");
        Assert.Null(Host.Shown("panelObscuro"));
    }
}
