/*
 * Groups the save-related systems into one feature that runs them in the order they are added.
 */
namespace Zalvevex
{
    public class SaveSystem : InjectableFeature
    {
        public SaveSystem(Contexts contexts) : base("Save System")
        {
            Add(new CompleteCloudSaveSyncSystem());
            Add(new HandleSaveRequestSystem(contexts));
        }
    }
}
