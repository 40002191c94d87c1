/*
 * Registers the `UpdateManager` assigned in the scene with the Zenject container so it can be
 * injected.
 */
using Zenject;

namespace Zalvevex.Common
{
    public class UpdateManagerInstaller : MonoInstaller
    {
        public UpdateManager updateManager;

        public override void InstallBindings()
        {
            Container.BindInstance(updateManager);
        }
    }
}
