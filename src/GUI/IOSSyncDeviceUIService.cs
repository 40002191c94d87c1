/*
 * Enables the sync control on iOS whenever the cloud save service reports that the device is not
 * synced.
 */
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.GUI
{
	public class IOSSyncDeviceUIService : ISyncDeviceUIService {

		[Inject] private readonly CloudSaveService _cloudSaveService;
		
		public IOSSyncDeviceUIService () { }

		public bool SetInteractive () {
			return !_cloudSaveService.IsDeviceSynced();
		}
	}
}
