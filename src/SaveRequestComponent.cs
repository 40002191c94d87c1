/*
 * Unique meta flag: at most one entity carries it, read through the context.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Meta, Unique, FlagPrefix("flag")]
    public class SaveRequestComponent : IComponent
    {

    }

}
