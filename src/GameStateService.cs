/*
 * Reads and writes the meta context's unique game state and keeps the prior state alongside it, so
 * listeners can see which transition happened.
 */
namespace Zalvevex
{
    public class GameStateService
    {
        private readonly Contexts _contexts;

        public GameStateService(Contexts contexts)
        {
            _contexts = contexts;
        }

        public GameState Current => _contexts.meta.gameState.current;

        // The state that was current becomes the previous one.
        public void SetState(GameState state)
        {
            // When no state exists yet, previous equals the new state: a first SetState(Menu)
            // stores Menu as both current and previous.
            _contexts.meta.ReplaceGameState(state, _contexts.meta.hasGameState ? Current : state);
        }
    }
}
