using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Reports the player's score to the game's leaderboard, signing in first when needed.
/// </summary>
public class LeaderboardManager : MonoBehaviour
{
    public static LeaderboardManager Inst;
    public string leaderboardId = "leaderboard_won_games";

    void Awake()
    {
        Inst = this;
    }

    internal void AuthenticateANDReport(int score)
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            ReportScore(score);
            return;
        }
        PlayGamesPlatform.Instance.localUser.Authenticate(success =>
        {
            if (success)
            {
                ReportScore(score);
            }
        });
    }

    void ReportScore(int score)
    {
        PlayGamesPlatform.Instance.ReportScore(score, leaderboardId, success => Debug.Log("Leaderboard report " + success));
    }
}
