using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LeaderboardTests
{
    [Fact]
    public void SignInStoresAutoSigninOnlyWhileOnline()
    {
        EngineHost.NewWorld();
        new GameObject("PlayGElriVio").AddComponent<PlayGElriVio>();

        Application.internetReachability = NetworkReachability.NotReachable;
        PlayGElriVio.PlayGLITInstance.SignIn();
        Assert.Equal(2, PlayerPrefs.GetInt("autoSignin", 2));

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        PlayGElriVio.PlayGLITInstance.SignIn();
        Assert.Equal(1, PlayerPrefs.GetInt("autoSignin", 2));
    }
}
