/*
 * Contract for achievements and leaderboards: signing in and checking sign-in, reporting results
 * by id, showing both windows, resetting, and syncing.
 */
namespace Zalvevex.Common
{
    public interface ISocialManager
    {
        void CompleteAchievement(string achievementId);

        /// <summary>
        /// The score is a long, so totals above the int limit of 2,147,483,647 still fit.
        /// </summary>
        void ReportScore(long score, string scoreId);

        void Authenticate();

        bool IsUserAuthenticated();

        void ShowAchievementsWindow();

        void ShowLeaderboardWindow();

        void ResetAchievements();

        void SyncAchievements();

        void SyncLeaderBoards();
    }
}
