/*
 * Groups the highscore and stage leaderboard systems into one feature, each built from the shared
 * contexts.
 */
using Zenject;

namespace Zalvevex
{
  public class LeaderboardsSystem : InjectableFeature
  {
    public LeaderboardsSystem(Contexts contexts)
    {
      Add(new ReportHighscoreLeaderboardSystem(contexts));
      Add(new ReportStageLeaderboardSystem(contexts));
    }
  }
}
