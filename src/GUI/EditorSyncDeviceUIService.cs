/*
 * Editor variant that always enables the sync control and never consults the injected cloud save
 * service.
 */
using Zenject;
using Zalvevex.Common;

namespace Zalvevex.GUI
{
	public class EditorSyncDeviceUIService : ISyncDeviceUIService {

		[Inject] private readonly CloudSaveService _cloudSaveService;
		public EditorSyncDeviceUIService () {
		}

		public bool SetInteractive () {
			return true;
		}
	}
}
