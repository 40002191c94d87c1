/*
 * Flag held by at most one entity; it notifies listeners when set, and cleanup destroys its
 * entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Meta]
    [Unique]
    [Event(EventTarget.Any)]
    [Cleanup(CleanupMode.DestroyEntity)]
    public class TutorialRequestedComponent : IComponent
    {
    }
}
