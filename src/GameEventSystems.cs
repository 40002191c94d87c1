/*
 * Groups sixteen game-side event systems into one Entitas Feature, so a caller can initialize,
 * execute and clean them up as a single unit; each system gets the same Contexts instance.
 */
using Entitas;

public sealed class GameEventSystems : Feature {
    /// <summary>
    /// A Feature runs its children in the order they were added, which here is case-insensitive
    /// alphabetical by class name.
    /// </summary>
    public GameEventSystems(Contexts contexts) {
        Add(new BoardElementsListEventSystem(contexts));
        Add(new CollectedEventSystem(contexts));
        Add(new DamageEventSystem(contexts));
        Add(new LastScoreEventSystem(contexts));
        Add(new PausedEventSystem(contexts));
        Add(new PausedRemovedEventSystem(contexts));
        Add(new PauseRequestDisableEventSystem(contexts));
        Add(new PauseRequestEnableEventSystem(contexts));
        Add(new RadiusEventSystem(contexts));
        Add(new ReviveEventSystem(contexts));
        Add(new ReviveOfferEventSystem(contexts));
        Add(new ReviveOfferRemovedEventSystem(contexts));
        Add(new ReviveRequestEventSystem(contexts));
        Add(new ReviveTimerEventSystem(contexts));
        Add(new ScoreEventSystem(contexts));
        Add(new ThreatCollisionEventSystem(contexts));
    }
}
