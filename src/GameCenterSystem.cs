/*
 * Groups the Game Center setup systems: service, achievements and leaderboard init, added in that
 * order.
 */
using Entitas;

namespace Zalvevex
{
    public class GameCenterSystem : InjectableFeature
    {
        public GameCenterSystem(Contexts contexts)
        {
            Add(new InitGameCenterSystem(contexts));
            Add(new InitAchiementsSystem(contexts));
            Add(new InitLeaderboardSystem(contexts));
        }
    }
}
