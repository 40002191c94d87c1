/*
 * Common base for the platform social service that handles achievements, leaderboards and sign-in.
 */
using Zalvevex.Common;

namespace Zalvevex
{
    /// <summary>
    /// Every ISocialManager member is left abstract for each platform class to implement.
    /// </summary>
    public abstract class GameCenterService : ISocialManager
    {
        public abstract void CompleteAchievement(string achievementId);

        public abstract void ReportScore(long score, string scoreId);

        public abstract void Authenticate();

        public abstract bool IsUserAuthenticated();

        public abstract void ShowAchievementsWindow();

        public abstract void ShowLeaderboardWindow();

        public abstract void ResetAchievements();

        public abstract void SyncAchievements();

        public abstract void SyncLeaderBoards();
    }
}
