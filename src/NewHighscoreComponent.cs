/*
 * Meta component raised through generated Any-target events and removed during cleanup.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
	[Meta, Event(EventTarget.Any), Cleanup(CleanupMode.RemoveComponent)]
	public class NewHighscoreComponent : IComponent
	{

	}
}
