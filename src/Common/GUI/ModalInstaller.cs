/*
 * Zenject installer asset that binds one shared ModalService and makes the assigned ModalConfig
 * injectable.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.Common.GUI
{
	[CreateAssetMenu(menuName = "Config/Modal Installer")]
	public class ModalInstaller : ScriptableObjectInstaller
	{
		public ModalConfig modalConfig;

		public override void InstallBindings()
		{
			Container.Bind<ModalService>().AsSingle();
			Container.BindInstance(modalConfig);
		}
	}
}
