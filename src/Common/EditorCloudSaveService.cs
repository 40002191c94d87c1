/*
 * Cloud save service variant that always reports the device as not synced.
 */
namespace Zalvevex.Common
{
	public class EditorCloudSaveService : CloudSaveService {
		public EditorCloudSaveService () {
		}

		public override bool IsDeviceSynced () {
			return false;
		}
	}
}
