/*
 * Entitas components of the game context. Unique components exist at most once per context, and
 * Event(Any) creates listeners notified on each add or replace. Paused and ReviveOffer also raise
 * an event on removal, so listeners learn when a pause or revive offer ends. ActorComponent's
 * primary index finds the entity that belongs to a given actor.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Zalvevex.Actor;

namespace Zalvevex
{
    [Game, Unique, Event(EventTarget.Any)] public class ScoreComponent : IComponent { public int value; }
    [Game, Unique, Event(EventTarget.Any)] public class LastScoreComponent : IComponent { public int value; }
    [Game, Unique, Event(EventTarget.Any)] public class ReviveTimerComponent : IComponent { public float value; }
    /// <summary>
    /// Both add and removal events are generated, so code listening for pause can also react when
    /// pause ends.
    /// </summary>
    [Game, Unique, Event(EventTarget.Any), Event(EventTarget.Any, EventType.Removed)] public class PausedComponent : IComponent { }
    [Game, Unique, Event(EventTarget.Any), Event(EventTarget.Any, EventType.Removed)] public class ReviveOfferComponent : IComponent { }
    [Game, Unique, Event(EventTarget.Any)] public class ReviveComponent : IComponent { }
    [Game, Unique, Event(EventTarget.Any)] public class ReviveRequestComponent : IComponent { }

    // The requests that PauseSystem handles, destroyed at the end of the frame.
    [Game, Unique, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)] public class PauseRequestEnableComponent : IComponent { }
    [Game, Unique, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)] public class PauseRequestDisableComponent : IComponent { }

    [Game, Event(EventTarget.Any)] public class DamageComponent : IComponent { public int value; }
    [Game, Event(EventTarget.Any)] public class RadiusComponent : IComponent { public float value; }
    /// <summary>
    /// Holds references to other game entities rather than copies of their data.
    /// </summary>
    [Game, Event(EventTarget.Any)] public class BoardElementsListComponent : IComponent { public List<GameEntity> value; }
    [Game, Event(EventTarget.Any)] public class ThreatCollisionComponent : IComponent { }

    /// <summary>
    /// A primary entity index allows at most one entity per actor, and Entitas throws when a second
    /// entity gets the same actor.
    /// </summary>
    [Game] public class ActorComponent : IComponent { [PrimaryEntityIndex] public IActor value; }
}
