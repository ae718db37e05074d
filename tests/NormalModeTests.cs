using UnityEngine;
using Xunit;

public class NormalModeTests
{
    [Fact]
    public void RoundGrowsByOneStepAndEndsOnAWrongPress()
    {
        Player.Boot();
        Assert.Contains("[ad] banner shown", Player.Do("play"));
        Assert.Single(Player.Round());
        Assert.Contains("nothing to click", Player.Do("wait 0.8", "verde"));
        Assert.Equal(2, Player.Round().Length);
        Assert.Equal("3", Host.Shown("puntaje"));
        string[] pattern = Player.Pattern();
        Assert.Equal(3, pattern.Length);

        Assert.Contains("[sound] fxError", Player.Do(Player.Wrong(pattern[0])));
        Player.Do("wait 0.6");
        Assert.NotNull(Host.Shown("decideMenuUI"));
        Assert.NotNull(Host.Shown("menuButton"));
        Assert.Null(Host.Shown("continuaButton"));

        Player.Do("menu");
        Assert.Equal("Normal", Host.Shown("newHighScoretxt"));
        Player.Do("ok");
        Assert.Equal("3", Host.Shown("HighScore"));
    }
}
