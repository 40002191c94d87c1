/*
 * Enables the sync control on Android only when the device is not yet synced and the Google Play
 * Games user is signed in.
 */
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.GUI
{
	public class AndroidSyncDeviceUIService : ISyncDeviceUIService {

		[Inject] private readonly CloudSaveService _cloudSaveService;
		
		public AndroidSyncDeviceUIService () { }

		public bool SetInteractive () {
			return !_cloudSaveService.IsDeviceSynced() && GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated();
		}
	}
}
