/*
 * Single-entity flag marking a tutorial as scheduled; unlike the request flag, it has no cleanup.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Meta]
    [Unique]
    public class TutorialScheduledComponent : IComponent
    {
    }
}
