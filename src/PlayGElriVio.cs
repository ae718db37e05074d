/*
 * Wraps the engine's Social API to sign in, show leaderboards and report scores. Awake stores one
 * instance in a static field and keeps its object across scene loads.
 */
using UnityEngine;

/// <summary>
/// Sign-in and leaderboards. A successful sign-in stores "autoSignin" = 1, so the menu signs in by
/// itself on its next load.
/// </summary>
public class PlayGElriVio : MonoBehaviour
{
    public static PlayGElriVio PlayGLITInstance;

    void Awake()
    {
        PlayGLITInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void SignIn()
    {
        Social.localUser.Authenticate((bool success) => {
            if (success)
            {
                PlayerPrefs.SetInt("autoSignin", 1);
            }
        });
    }

    public void ShowLeaderboardsUIMethod()
    {
        // When signed out, showing the board first signs in, and the board appears only if that
        // succeeds. A failed sign-in shows nothing.
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                    PlayerPrefs.SetInt("autoSignin", 1);
                    Social.ShowLeaderboardUI();
                }
            });
        }
    }

    public static void AddScoreToLeaderboard(string leaderboardId, long score)
    {
        // A score reported while signed out is dropped, and the report's result is ignored.
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, leaderboardId, (bool success) => { });
        }
    }
}
