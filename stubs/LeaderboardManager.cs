// Stand-in for the iOS Game Center plug-in (LeaderboardManager): Game Center cannot be reached here, so each
// call is logged and nothing more.
using UnityEngine;

public static class LeaderboardManager
{
    public static void AuthenticateToGameCenter() => Debug.Log("Game Center: sign in");
    public static void ReportProgress(string achievementId, double progress) => Debug.Log($"Game Center: progress {achievementId} {progress}");
    public static void ReportScore(long score, string leaderboardId) => Debug.Log($"Game Center: score {score} to {leaderboardId}");
    public static void ShowLeaderboard() => Debug.Log("Game Center: leaderboard");
}
