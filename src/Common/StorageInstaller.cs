/*
 * Binds `IStorageService` to a single `EncryptedFileStorage`. `AutoSaveSystem` is created eagerly
 * (`NonLazy`), so its save hooks are registered even if nothing requests it.
 */
using Zenject;

namespace Zalvevex.Common
{
    public class StorageInstaller : Installer<StorageInstaller>
    {
        public override void InstallBindings()
        {
            Container.Bind<IStorageService>().To<EncryptedFileStorage>().AsSingle().NonLazy();
            Container.Bind<AutoSaveSystem>().AsSingle().NonLazy();
        }
    }
}
