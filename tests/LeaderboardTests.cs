/*
 * Checks that sign-in stores the auto-sign-in flag only when online, that each mode's best score
 * goes to its own board, and that the leaderboard button plays an animation when offline.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LeaderboardTests
{
    const string normal = ElrivioGPGSIds.leaderboard_kings_and_queens_of_elrivio_normal;
    const string dinamic = ElrivioGPGSIds.leaderboard_kings_and_queens_of_elrivio_dinamic;

    [Fact]
    public void SignInStoresAutoSigninOnlyWhileOnline()
    {
        Player.Boot();
        Application.internetReachability = NetworkReachability.NotReachable;
        PlayGElriVio.PlayGLITInstance.SignIn();
        // The default of 2 comes back only while the key is unset, so this shows that the offline
        // sign-in wrote nothing.
        Assert.Equal(2, PlayerPrefs.GetInt("autoSignin", 2));

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        PlayGElriVio.PlayGLITInstance.SignIn();
        Assert.Equal(1, PlayerPrefs.GetInt("autoSignin", 2));
    }

    [Fact]
    public void EachRecordReachesItsOwnBoardAndTheMenuSubmitsBothBests()
    {
        Player.Boot();
        Assert.Contains("[boards]", Player.Do("leaderboard"));
        Player.Do("play");
        Player.Round();
        Player.Lose();
        Assert.Equal(1, GameCenterPlatform.boards[normal]);
        Assert.False(GameCenterPlatform.boards.ContainsKey(dinamic));

        Player.Do("menu", "ok", "dinamic");
        Player.Round();
        Player.Round();
        Player.Lose();
        // Two rounds of one and two steps give 1 + 2 = 3 points.
        Assert.Equal(3, GameCenterPlatform.boards[dinamic]);

        PlayerPrefs.SetInt("HighScore", 50);
        PlayerPrefs.SetInt("HighScoreDinamic", 70);
        Player.Menu();
        Assert.Equal(50, GameCenterPlatform.boards[normal]);
        Assert.Equal(70, GameCenterPlatform.boards[dinamic]);
        // Reloading the menu with both bests set submits one score to each board and creates no
        // other board.
        Assert.Equal(2, GameCenterPlatform.boards.Count);
    }

    [Fact]
    public void LeaderboardOfflinePlaysTheNoInternetAnimation()
    {
        Player.Boot();
        string shown = Player.Do("offline", "leaderboard");
        Assert.Contains("[anim] notInternetLbImage desvanecerNoInternet", shown);
        Assert.DoesNotContain("[boards]", shown);
    }
}
