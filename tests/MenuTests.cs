/*
 * Checks the main menu through the host: the best scores, the lives, the new-record panel, the
 * music and effects switches, the video button and the banner.
 */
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
        // These fields persist across scenes and carry the finished game's record into the menu.
        dontDestroy.Instance.fueHighScore = true;
        dontDestroy.Instance.cualHighScoreEs = "Dinamic";
        dontDestroy.Instance.newpuntajeHS = 40;
        Player.Menu();

        Assert.Equal("Dinamic", Host.Shown("newHighScoretxt"));
        Assert.Equal("40", Host.Shown("newpuntajeHighScoretxt"));
        // While the new-record panel is up, the main menu stays hidden until "ok" is pressed.
        Assert.Null(Host.Shown("MainMenu"));

        Player.Do("ok");
        Assert.Null(Host.Shown("panelHS"));
        Assert.False(dontDestroy.Instance.fueHighScore);
        Assert.Equal("12", Host.Shown("HighScore"));
        Assert.Equal("40", Host.Shown("HighScoreDnamic"));
        // The test expects a stored 125 to be shown as "2:5s".
        Assert.Equal("2:5s", Host.Shown("HighScoReloj"));
        Assert.Equal("2", Host.Shown("vidasTxt"));
    }

    [Fact]
    public void OptionsTurnMusicAndEffectsOffForTheNextLoads()
    {
        Player.Boot();
        Player.Do("options", "music off", "fx off", "back", "play");
        // With effects off, losing prints no sound line.
        Assert.DoesNotContain("[sound]", Player.Lose());

        Player.Do("menu", "options");
        Assert.NotNull(Host.Shown("musicOFF"));
        Assert.NotNull(Host.Shown("fxOFF"));
        // A volume of 0 after a reload shows that the off setting was saved, not only applied.
        Assert.Equal(0, ControlMenu.Instance.soundFondo.volume);

        Player.Do("music on", "fx on");
        Assert.NotNull(Host.Shown("musicON"));
        // Turning music on sets this exact volume.
        Assert.Equal(0.57f, ControlMenu.Instance.soundFondo.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("fxonoff"));
    }

    [Fact]
    public void VideoButtonShowsUnderThreeLivesWhileLoadedElseNoAdsOrMax()
    {
        Player.Boot();
        Assert.NotNull(Host.Shown("buttonVerVideos"));
        // Each watched video adds one life here, so two videos bring the lives text to "2".
        Player.Do("video", "video");
        Assert.Equal("2", Host.Shown("vidasTxt"));
        Assert.NotNull(Host.Shown("buttonVerVideos"));

        Player.Do("offline", "video");
        // After the offline press the lives reach their maximum, so the label reads "Max!" and the
        // button hides.
        Assert.Equal(2331, PlayerPrefs.GetInt("vidas"));
        Assert.Equal("Max!", Host.Shown("maxtexto"));
        Assert.Null(Host.Shown("buttonVerVideos"));

        PlayerPrefs.SetInt("vidas", 0);
        Player.Menu();
        Assert.Equal("no\nads", Host.Shown("maxtexto"));
        // With the button hidden, the host reports that there is nothing to press.
        Assert.Contains("nothing to click", Player.Do("video"));
    }

    [Fact]
    public void StartingAGameShowsTheBannerAndTheMenuClosesIt()
    {
        Player.Boot();
        string shown = Player.Do("dinamic");
        Assert.Contains("[ad] banner shown", shown);
        Assert.Contains("[scene] GameDinamic", shown);
        Player.Lose();
        Assert.Contains("[ad] banner closed", Player.Do("menu"));
        Assert.NotNull(Host.Shown("MainMenu"));
    }
}
