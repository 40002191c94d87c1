/*
 * Registers a single shared ComponentCache in the Zenject container, so every injection receives
 * the same cache.
 */
using Zenject;

namespace Zalvevex.Common
{
	public class ComponentCacheInstaller : Installer<ComponentCacheInstaller>
	{
		public override void InstallBindings ()
		{
			Container.Bind<ComponentCache>()
			         .AsSingle();
		}
	}
}
