/*
 * Exposes app quit and pause as event objects; the pause event passes a bool.
 */
namespace Zalvevex.Common
{
    public interface IApplicationEventService
    {
        BetterEvent ApplicationQuit { get; }

        BetterEvent<bool> ApplicationPause { get; }
    }
}
