/*
 * Reloads storage once for each meta entity flagged CloudSaveSyncCompleted, then destroys that
 * entity so the reload runs only once per flag.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    // Once a cloud save sync is done, the storage is loaded again.
    public class CompleteCloudSaveSyncSystem : IExecuteSystem
    {
        [Inject] private readonly IStorageService _storageService;
        private IGroup<MetaEntity> _completed;

        [Inject]
        private void Init(Contexts contexts)
        {
            _completed = contexts.meta.GetGroup(MetaMatcher.CloudSaveSyncCompleted);
        }

        public void Execute()
        {
            // GetEntities returns a copy of the group as an array, so destroying entities inside
            // the loop is allowed. Two flagged entities cause two loads.
            foreach (var entity in _completed.GetEntities())
            {
                _storageService.Load(true);
                entity.Destroy();
            }
        }
    }
}
