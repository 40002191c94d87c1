/*
 * Puts the game into the Menu state once at startup, through the injected game state service.
 */
using Entitas;
using Zenject;

namespace Zalvevex
{
    public class InitGameStateSystem : IInitializeSystem
    {
        [Inject] private readonly GameStateService _gameStateService;

        public InitGameStateSystem(Contexts contexts)
        {
        }

        public void Initialize()
        {
            _gameStateService.SetState(GameState.Menu);
        }
    }
}
