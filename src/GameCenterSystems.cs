/*
 * Connects the meta context to the platform's game center through GameCenterService. Three init
 * systems sign in and then sync achievements and leaderboards. The two sync steps run only if the
 * user is signed in at that point, so they belong after InitGameCenterSystem. Two triggered
 * systems report the current highscore or stage to a leaderboard whose id LeaderboardConfig looks
 * up per platform.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex
{
    public class InitGameCenterSystem : IInitializeSystem
    {
        [Inject] private readonly GameCenterService _gameCenter;

        public InitGameCenterSystem(Contexts contexts)
        {
        }

        public void Initialize()
        {
            // Starts sign-in. The sync systems below check the result on their own.
            _gameCenter.Authenticate();
        }
    }

    public class InitAchiementsSystem : IInitializeSystem
    {
        [Inject] private readonly GameCenterService _gameCenter;

        public InitAchiementsSystem(Contexts contexts)
        {
        }

        public void Initialize()
        {
            // If the user is not signed in, the sync is skipped and nothing retries it here.
            if (_gameCenter.IsUserAuthenticated())
            {
                _gameCenter.SyncAchievements();
            }
        }
    }

    public class InitLeaderboardSystem : IInitializeSystem
    {
        [Inject] private readonly GameCenterService _gameCenter;

        public InitLeaderboardSystem(Contexts contexts)
        {
        }

        public void Initialize()
        {
            if (_gameCenter.IsUserAuthenticated())
            {
                _gameCenter.SyncLeaderBoards();
            }
        }
    }

    public class ReportHighscoreLeaderboardSystem : TriggeredSystem<MetaEntity>
    {
        [Inject] private readonly GameCenterService _gameCenter;
        [Inject] private readonly LeaderboardConfig _leaderboardConfig;

        public ReportHighscoreLeaderboardSystem(Contexts contexts) : base(contexts, contexts.meta)
        {
        }

        /// <summary>
        /// Fires on the NewHighscore trigger and sends the value of the unique highscore component,
        /// not anything read from the triggering entities.
        /// </summary>
        protected override IMatcher<MetaEntity> Trigger => MetaMatcher.NewHighscore;

        protected override void Execute(List<MetaEntity> entities)
        {
            // One report per Execute, however many entities triggered it.
            _gameCenter.ReportScore(_contexts.meta.highscore.value, _leaderboardConfig.GetPlatformDependentId("highscore"));
        }
    }

    public class ReportStageLeaderboardSystem : TriggeredSystem<MetaEntity>
    {
        [Inject] private readonly GameCenterService _gameCenter;
        [Inject] private readonly LeaderboardConfig _leaderboardConfig;

        public ReportStageLeaderboardSystem(Contexts contexts) : base(contexts, contexts.meta)
        {
        }

        /// <summary>
        /// Fires whenever the Stage component is added or replaced, so each stage change is
        /// reported once.
        /// </summary>
        protected override IMatcher<MetaEntity> Trigger => MetaMatcher.Stage;

        protected override void Execute(List<MetaEntity> entities)
        {
            // The stage number goes through ReportScore as a long score.
            _gameCenter.ReportScore(_contexts.meta.stage.value, _leaderboardConfig.GetPlatformDependentId("stage"));
        }
    }
}
