/*
 * Forces an immediate save when the application quits or is paused. It hooks both events in its
 * constructor and never unhooks them. Resuming from a pause does nothing.
 */
namespace Zalvevex.Common
{
    public class AutoSaveSystem
    {
        private IStorageService _storageService;

        public AutoSaveSystem(IApplicationEventService appEventService, IStorageService storageService)
        {
            appEventService.ApplicationQuit.Add(OnApplicationQuit);
            appEventService.ApplicationPause.Add(OnApplicationPause);

            _storageService = storageService;
        }

        protected void OnApplicationQuit()
        {
            _storageService.SaveImmiediate();
        }

        protected void OnApplicationPause(bool isPause)
        {
            if (isPause)
            {
                _storageService.SaveImmiediate();
            }
        }
    }
}
