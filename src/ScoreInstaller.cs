/*
 * Zenject installer that binds ScoreService as one shared instance.
 */
using Zenject;

namespace Zalvevex
{
	public class ScoreInstaller : Installer<ScoreInstaller>
	{
		public override void InstallBindings()
		{
			Container.Bind<ScoreService>().AsSingle();
		}
	}
}
