/*
 * Collected game entities are destroyed at cleanup and raise Any-target events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Game]
    [Cleanup(CleanupMode.DestroyEntity)]
    [Event(EventTarget.Any)]
    public class CollectedComponent : IComponent
    {
    }
}
