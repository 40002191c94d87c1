/*
 * Zenject installer that binds SaveService as one shared instance.
 */
using Zenject;

namespace Zalvevex
{
    public class SaveInstaller : Installer<SaveInstaller>
    {
        public override void InstallBindings()
        {
            Container.Bind<SaveService>().AsSingle();
        }
    }
}
