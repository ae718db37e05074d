using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuShowsBestsLivesAndTheNewRecordPanel()
    {
        Player.Boot();
        PlayerPrefs.SetInt("HighScore", 12);
        PlayerPrefs.SetInt("HighScoreDinamic", 40);
        PlayerPrefs.SetInt("HighScoReloj", 125);
        PlayerPrefs.SetInt("vidas", 1554);
        dontDestroy.Instance.fueHighScore = true;
        dontDestroy.Instance.cualHighScoreEs = "Dinamic";
        dontDestroy.Instance.newpuntajeHS = 40;
        EngineHost.Load("mainMenu");
        Player.Do("wait 0.05");

        Assert.Equal("Dinamic", Host.Shown("newHighScoretxt"));
        Assert.Equal("40", Host.Shown("newpuntajeHighScoretxt"));
        Assert.Null(Host.Shown("MainMenu"));

        Player.Do("ok");
        Assert.Null(Host.Shown("panelHS"));
        Assert.NotNull(Host.Shown("MainMenu"));
        Assert.False(dontDestroy.Instance.fueHighScore);
        Assert.Equal("12", Host.Shown("HighScore"));
        Assert.Equal("40", Host.Shown("HighScoreDnamic"));
        Assert.Equal("2:5s", Host.Shown("HighScoReloj"));
        Assert.Equal("2", Host.Shown("vidasTxt"));
    }
}
