/*
 * Groups the pause-request event systems, the pause and resume systems, and the paused-state event
 * systems into one feature.
 */
namespace Zalvevex
{
  public class PauseSystem : InjectableFeature
  {
    public PauseSystem(Contexts contexts)
    {
      Add(new PauseRequestEnableEventSystem(contexts));
      Add(new PauseRequestDisableEventSystem(contexts));
      Add(new PauseGameSystem(contexts));
      Add(new ResumeGameSystem(contexts));
      Add(new PausedEventSystem(contexts));
      Add(new PausedRemovedEventSystem(contexts));
    }
  }
}
