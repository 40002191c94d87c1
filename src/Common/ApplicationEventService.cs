/*
 * Turns Unity's application quit and pause messages into BetterEvent events that other code
 * subscribes to with Add. The number passed to each event is only the starting capacity of its
 * handler list.
 */
using UnityEngine;

namespace Zalvevex.Common
{
    public class ApplicationEventService : MonoBehaviour, IApplicationEventService
    {
        public BetterEvent ApplicationQuit { get; } = new BetterEvent(4);

        public BetterEvent<bool> ApplicationPause { get; } = new BetterEvent<bool>(4);

        private void OnApplicationQuit()
        {
            ApplicationQuit.Invoke();
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            ApplicationPause.Invoke(pauseStatus);
        }
    }
}
