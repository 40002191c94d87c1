/*
 * Groups the notification init and scheduling systems into one feature, each built from the shared
 * contexts.
 */
using Zenject;

namespace Zalvevex
{
  public class NotificationsSystem : InjectableFeature
  {
    public NotificationsSystem(Contexts contexts)
    {
      Add(new InitNotificationsSystem(contexts));
      Add(new ScheduleNotificationsSystem(contexts));
    }
  }
}
