/*
 * Zenject installer that binds GameStateService as one shared instance in its container.
 */
using Zenject;

namespace Zalvevex
{
    public class GameStateInstaller : Installer<GameStateInstaller>
    {
        public GameStateInstaller()
        {
        }

        public override void InstallBindings()
        {
            Container.Bind<GameStateService>().AsSingle();
        }
    }
}
