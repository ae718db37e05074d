/*
 * Plays the dynamic mode through Player and checks the outcome in what the host shows: score steps
 * set by the multiplier band, the bonus round, the pattern restart with a fifth colour, the heart,
 * and the record, pause, continue and menu flow. Some tests write fields of the running game
 * through Game so that one round reaches a threshold.
 */
using UnityEngine;
using Xunit;

public class DinamicModeTests
{
    static BehaviorMDinamic Game { get { return BehaviorMDinamic.BehaviorMDinamicInstance; } }

    static int Score()
    {
        // Throws if the score text is missing or not a number, so every call also checks that the
        // score label shows digits.
        return int.Parse(Host.Shown("puntaje"));
    }

    [Fact]
    public void EachPressScoresThePointsOfItsMultiplierBand()
    {
        Player.Boot();
        Player.Do("dinamic");
        // The band is read again before each press, so the assertion compares each press against
        // the band shown at that moment.
        string band = "X1";
        // Thirty rounds is an upper bound; the loop stops as soon as the band reads "X4".
        for (int round = 0; round < 30 && band != "X4"; round++)
        {
            foreach (string colour in Player.Pattern())
            {
                band = Host.Shown("Xpuntos");
                int before = Score();
                Player.Do(colour);
                // The digit after the X is the number of points, so "X3" gives '3' - '0' = 3 and
                // the score must rise by 3.
                Assert.Equal(before + band[1] - '0', Score());
            }
        }
        Assert.Equal("X4", band);
        Assert.EndsWith("s", Host.Shown("reloj"));
    }

    [Fact]
    public void BonusRoundAt55CountsEveryTapIntoTheScore()
    {
        Player.Boot();
        Player.Do("dinamic");
        // The next round has one step, so it brings the count from 54 to 55.
        Game.buenosClicks = 54;
        Player.Round();
        Assert.NotNull(Host.Shown("panelBonusUI"));
        Player.Do("verde", "azul", "verde");
        Assert.Equal("3+", Host.Shown("BonusPTxt"));
        // The taps show only in the bonus text, so the score still holds the single point from the
        // round.
        Assert.Equal("1", Host.Shown("puntaje"));

        Player.Do("wait 5.5");
        Assert.Null(Host.Shown("panelBonusUI"));
        // When the bonus panel closes, its three taps are added: 1 + 3 = 4.
        Assert.Equal("4", Host.Shown("puntaje"));
        Assert.Equal(2, Player.Pattern().Length);
    }

    [Fact]
    public void PatternRestartsWithTheFifthColourAt500AndAHeartComesAt75()
    {
        Player.Boot();
        Player.Do("dinamic");
        Game.contadorPuntaje = 498;
        Player.Round();
        // A one-step round moves the score from 498 to 499, still below 500.
        Assert.Equal("1", Host.Shown("noToCleanTxt"));
        Player.Round();
        Assert.Single(Player.Pattern());
        Assert.NotNull(Host.Shown("morado"));

        Player.Boot();
        Player.Do("dinamic");
        // Eleven rounds of one to eleven steps come to 66 right presses, and the twelfth round
        // takes the count to 78.
        for (int round = 1; round < 12; round++) Player.Round();
        Assert.Null(Host.Shown("buttonCorazon"));
        Player.Round();
        Assert.NotNull(Host.Shown("buttonCorazon"));
    }

    [Fact]
    public void TieKeepsTheShorterTimeAndContinuePauseRestartMenuWork()
    {
        Player.Boot();
        PlayerPrefs.SetInt("HighScoreDinamic", 1);
        PlayerPrefs.SetInt("HighScoReloj", 30);
        Player.Do("dinamic");
        Player.Round();
        Player.Lose();
        // The score of 1 only ties the stored best, so only the shorter time is written and the
        // tie does not count as a new record.
        Assert.True(PlayerPrefs.GetInt("HighScoReloj") < 30);
        Assert.False(dontDestroy.Instance.fueHighScore);

        Player.Do("restart");
        Player.Round();
        Player.Do("pause");
        string clock = Host.Shown("reloj");
        Player.Do("wait 3");
        Assert.Equal(clock, Host.Shown("reloj"));
        Player.Do("resume");

        // This value plus the two points of the round after the continue gives the 22 checked at
        // the end.
        Game.contadorPuntaje = 20;
        Player.Lose();
        Assert.Contains("[ad] rewarded video", Player.Do("watch"));
        Assert.Null(Host.Shown("decideMenuUI"));
        Assert.Equal(2, Player.Round().Length);

        Player.Lose();
        Assert.NotNull(Host.Shown("continuaButton"));
        Player.Do("wait 4.5");
        Assert.Null(Host.Shown("continuaButton"));
        Player.Do("menu");
        Assert.Equal("Dinamic", Host.Shown("newHighScoretxt"));
        Assert.Equal("22", Host.Shown("newpuntajeHighScoretxt"));
    }
}
