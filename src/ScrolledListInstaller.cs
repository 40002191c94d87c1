/*
 * Binds the list item factory as transient, so each injection gets its own factory with a separate
 * pool and prefab.
 */
using Zalvevex.Common.GUI;
using Zenject;

namespace Zalvevex
{
	public class ScrolledListInstaller : Installer<ScrolledListInstaller>
	{
		public override void InstallBindings ()
		{
			Container.Bind<ScrolledListItemFactory>()
					 .AsTransient();
		}
	}
}
