/*
 * Settles a conflict between the local save and the cloud save, then records that the device is
 * synced. ConfirmSync either uploads the serialized storage or asks the provider to download. Both
 * paths end in Completed, called from the provider's OnCloudSaved or OnCloudLoaded event.
 * Completed sets a stored flag, writes the storage at once and tells SaveService the cloud save is
 * done.
 */
using Zenject;

namespace Zalvevex.Common
{
    public class CloudSaveService
    {
        private const string SyncedKey = "cloudSaveSynced";

        [Inject] private readonly ICloudFileProvider _cloudFileProvider;
        [Inject] private readonly IStorageService _storageService;
        [Inject] private readonly SaveService _saveService;

        /// <summary>
        /// Zenject calls this after the three fields are injected, so the provider is set when the
        /// handlers are attached.
        /// </summary>
        [Inject]
        private void Init()
        {
            _cloudFileProvider.OnCloudSaved += Completed;
            // The cloud contents are merged into storage before Completed runs, so the synced flag
            // set there is not overwritten by a value carried in the downloaded save.
            _cloudFileProvider.OnCloudLoaded += contents =>
            {
                _storageService.Deserialize(contents);
                Completed();
            };
        }

        /// <summary>
        /// Returns false on a device that has never finished a sync, because the key is then
        /// missing.
        /// </summary>
        public virtual bool IsDeviceSynced()
        {
            return _storageService.GetBool(SyncedKey, false);
        }

        // Keeps the local save by uploading it, or takes the cloud save into the storage.
        public void ConfirmSync(bool isLocal)
        {
            if (isLocal)
            {
                _cloudFileProvider.Save(_storageService.Serialize());
            }
            else
            {
                _cloudFileProvider.Load();
            }
        }

        /// <summary>
        /// Every successful save or load passes through here, whichever way ConfirmSync went.
        /// </summary>
        private void Completed()
        {
            _storageService.SetBool(SyncedKey, true);
            _storageService.SaveImmiediate();
            _saveService.SetCloudSaveComplete();
        }
    }
}
