/*
 * Binds LoginService with AsSingle, so every injection from this container receives the same
 * instance.
 */
using Zenject;

namespace Zalvevex
{
  public class LoginInstaller : Installer<LoginInstaller>
  {
    public override void InstallBindings()
    {
      Container.Bind<LoginService>().AsSingle();
    }
  }
}
