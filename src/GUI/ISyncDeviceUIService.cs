/*
 * Contract with a single method that sets interactivity and returns a bool.
 */
namespace Zalvevex.GUI
{
    public interface ISyncDeviceUIService
    {
        bool SetInteractive();
    }
}
