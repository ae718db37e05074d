using Xunit;

public class MenuVideoTests
{
    [Fact]
    public void VideoButtonShowsUnderThreeLivesWhileLoadedElseNoAdsOrMax()
    {
        Player.Boot();
        Assert.NotNull(Host.Shown("buttonVerVideos"));
        Player.Do("video", "video");
        Assert.Equal("2", Host.Shown("vidasTxt"));
        Assert.NotNull(Host.Shown("buttonVerVideos"));

        Player.Do("offline", "video");
        Assert.Equal(2331, UnityEngine.PlayerPrefs.GetInt("vidas"));
        Assert.Equal("Max!", Host.Shown("maxtexto"));
        Assert.Null(Host.Shown("buttonVerVideos"));

        UnityEngine.PlayerPrefs.SetInt("vidas", 0);
        Player.Menu();
        Assert.Equal("no\nads", Host.Shown("maxtexto"));
        Assert.Contains("nothing to click", Player.Do("video"));
    }
}
