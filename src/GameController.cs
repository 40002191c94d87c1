/*
 * Zenject calls Init, which gathers the game systems into one feature and injects dependencies
 * into it; Unity's Start and Update then drive that feature. Init has to run before Start, or
 * _systems is still null there.
 */
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    // Runs every feature of the game: Initialize at Start, then Execute and Cleanup each frame.
    public class GameController : MonoBehaviour
    {
        private Systems _systems;

        [Inject]
        private void Init(Contexts contexts, DiContainer container)
        {
            // Systems run in the order they are added, so every gameplay system sees a frame's
            // changes before the meta and game cleanup features, which come last.
            _systems = new InjectableFeature("Game")
                .Add(new CurrenciesSystem(contexts))
                .Add(new GameCenterSystem(contexts))
                .Add(new GameStateSystem(contexts))
                .Add(new InAppPurchaseSystem(contexts))
                .Add(new LoginSystem(contexts))
                .Add(new NotificationsSystem(contexts))
                .Add(new PauseSystem(contexts))
                .Add(new SaveSystem(contexts))
                .Add(new ScoreSystem(contexts))
                .Add(new SkinsSystem(contexts))
                .Add(new SoundsSystem(contexts))
                .Add(new StageSystem(contexts))
                .Add(new LeaderboardsSystem(contexts))
                .Add(new MetaCleanupSystems(contexts))
                .Add(new GameCleanupSystems(contexts));
            container.Inject(_systems);
        }

        private void Start()
        {
            _systems.Initialize();
        }

        private void Update()
        {
            _systems.Execute();
            // Cleanup follows Execute, so components removed during cleanup have already been
            // visible to every system that frame.
            _systems.Cleanup();
        }
    }
}
