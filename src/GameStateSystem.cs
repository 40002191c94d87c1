/*
 * Feature that runs game state initialization, then the system that raises game state events.
 */
using Entitas;

namespace Zalvevex
{
    public class GameStateSystem : InjectableFeature
    {
        public GameStateSystem(Contexts contexts)
        {
            Add(new InitGameStateSystem(contexts));
            Add(new GameStateEventSystem(contexts));
        }
    }
}
