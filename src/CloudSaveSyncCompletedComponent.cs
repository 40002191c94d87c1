/*
 * Marker component for the meta context, exposed as a flag property rather than a data-carrying
 * component.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Meta]
    [FlagPrefix("flag")]
    public class CloudSaveSyncCompletedComponent : IComponent
    {

    }

}
