/*
 * GameCenterService implementation that makes no platform calls and only writes each call, with
 * its arguments, to the Unity console. It can stand in wherever the Game Center abstraction is
 * injected.
 */
using UnityEngine;

namespace Zalvevex
{
    public class LoggerGameCenterService : GameCenterService
    {
        public LoggerGameCenterService()
        {
        }

        public override void CompleteAchievement(string achievementId)
        {
            // The id is interpolated as given, so a null id shows as empty text.
            Debug.Log($"GameCenter: CompleteAchievement({achievementId})");
        }

        public override void Authenticate()
        {
            Debug.Log("GameCenter: Authenticate()");
        }

        public override bool IsUserAuthenticated()
        {
            Debug.Log("GameCenter: IsUserAuthenticated()");
            // This always reports an authenticated user, so callers take their signed-in path.
            return true;
        }

        public override void ShowAchievementsWindow()
        {
            Debug.Log("GameCenter: ShowAchievementsWindow()");
        }

        public override void ShowLeaderboardWindow()
        {
            Debug.Log("GameCenter: ShowLeaderboardWindow()");
        }

        public override void ReportScore(long score, string scoreId)
        {
            // The score and id are only logged and are not submitted anywhere.
            Debug.Log($"GameCenter: ReportScore({score}, {scoreId})");
        }

        public override void ResetAchievements()
        {
            Debug.Log("GameCenter: ResetAchievements()");
        }

        public override void SyncAchievements()
        {
            Debug.Log("GameCenter: SyncAchievements()");
        }

        public override void SyncLeaderBoards()
        {
            Debug.Log("GameCenter: SyncLeaderBoards()");
        }
    }
}
