/*
 * Unique meta flag for a started purchase, raising an any-target event and destroying its entity
 * at cleanup.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Meta]
    [Unique]
    [Cleanup(CleanupMode.DestroyEntity)]
    [Event(EventTarget.Any)]
    public class InAppPurchaseStartedComponent : IComponent
    {
    }
}
