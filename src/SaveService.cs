/*
 * Records cloud-save completion by adding a flagged entity to the meta context.
 */
namespace Zalvevex
{
    public class SaveService
    {
        private readonly Contexts _contexts;

        public SaveService(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void SetCloudSaveComplete()
        {
            // Each call creates a new entity, so repeated calls leave several flagged entities.
            _contexts.meta.CreateEntity().flagCloudSaveSyncCompleted = true;
        }
    }

}
