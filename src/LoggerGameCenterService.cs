namespace Zalvevex
{
    public class LoggerGameCenterService : GameCenterService
    {
        public LoggerGameCenterService()
        {
        }

        public override void CompleteAchievement(string achievementId)
        {
        }

        public override void Authenticate()
        {
        }

        public override bool IsUserAuthenticated()
        {
            return true;
        }

        public override void ShowAchievementsWindow()
        {
        }

        public override void ShowLeaderboardWindow()
        {
        }

        public override void ReportScore(long score, string scoreId)
        {
        }

        public override void ResetAchievements()
        {
        }

        public override void SyncAchievements()
        {
        }

        public override void SyncLeaderBoards()
        {
        }
    }
}
