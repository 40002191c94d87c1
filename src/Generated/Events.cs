// Stands for the output of the Entitas code generator, written by hand in short form: for each
// [Event(EventTarget.Any)] component, its listener interface and the event system that calls every
// listener when the component is added or replaced (or removed, for the Removed events).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Entitas;
using UnityEngine;
using Zalvevex;

/// <summary>
/// Holds every listener of one interface type registered on an entity. The list starts empty, so
/// AddListener can append at once.
/// </summary>
public class ListenerComponent<TListener> : IComponent
{
    public List<TListener> value = new List<TListener>();
}

public static class ListenerExtensions
{
    /// <summary>
    /// Appends to the entity's existing list when it has one, or to a new component otherwise, then
    /// calls Replace so the component is set either way. The entity then belongs to the group each
    /// event system reads its listeners from. Adding the same listener twice stores it twice, so it
    /// is called twice per event.
    /// </summary>
    public static void AddListener<TListener>(this Entity entity, TListener listener)
    {
        var listeners = entity.Get<ListenerComponent<TListener>>() ?? new ListenerComponent<TListener>();
        listeners.value.Add(listener);
        entity.Replace(listeners);
    }
}

public class AnyEventSystem<TEntity, TComponent, TListener> : ReactiveSystem<TEntity> where TEntity : Entity where TComponent : IComponent
{
    /// <summary>
    /// Static fields are computed once per closed generic type, that is, once per component and
    /// listener pair. The method called is the first one reflection returns from the listener
    /// interface, and every listener interface here declares exactly one.
    /// </summary>
    private static readonly MethodInfo _notify = typeof(TListener).GetMethods()[0];
    /// <summary>
    /// Public fields of the component; after the entity, the listener method's parameters must line
    /// up with these fields.
    /// </summary>
    private static readonly FieldInfo[] _fields = typeof(TComponent).GetFields();
    /// <summary>
    /// Every entity of the context that carries a list of this listener type. Listeners therefore
    /// hear about changes on all entities, not only on their own.
    /// </summary>
    private readonly IGroup<TEntity> _listeners;

    public AnyEventSystem(IContext<TEntity> context) : base(context)
    {
        _listeners = context.GetGroup(Matcher<TEntity>.AllOf(typeof(ListenerComponent<TListener>)));
    }

    /// <summary>
    /// False here, so the system reacts to the component being added; AnyRemovedEventSystem
    /// overrides it to react to removal.
    /// </summary>
    protected virtual bool Removed => false;

    protected override ICollector<TEntity> GetTrigger(IContext<TEntity> context)
    {
        var matcher = Matcher<TEntity>.AllOf(typeof(TComponent));
        // The collector gathers entities between runs. Several changes to one entity before
        // Execute produce one call, carrying the values present at that time.
        return context.CreateCollector(Removed ? matcher.Removed() : matcher.Added());
    }

    /// <summary>
    /// Drops entities whose state flipped back before Execute: an added event is skipped if the
    /// component is gone by then, and a removed event is skipped if the component was added again.
    /// </summary>
    protected override bool Filter(TEntity entity) => entity.Has<TComponent>() != Removed;

    // Calls OnX(entity, the component's fields...) on every listener.
    protected override void Execute(List<TEntity> entities)
    {
        foreach (var entity in entities)
        {
            // Arguments are built once per changed entity: the entity first, then the component's
            // field values. A component with no fields yields only the entity. Reference-type
            // values are passed as the same object, not a copy.
            var args = new object[] { entity }.Concat(_fields.Select(f => f.GetValue(entity.Get<TComponent>()))).ToArray();
            // ToArray snapshots each list before invoking, so a listener that registers another
            // listener during its callback does not change the list being enumerated.
            foreach (var listener in _listeners.GetEntities().SelectMany(e => e.Get<ListenerComponent<TListener>>().value.ToArray()))
            {
                Engine.Invoke(_notify, listener, args);
            }
        }
    }
}

/// <summary>
/// Same flow with Removed set to true: the collector watches removals, and Filter keeps only
/// entities that no longer have the component.
/// </summary>
public class AnyRemovedEventSystem<TEntity, TComponent, TListener> : AnyEventSystem<TEntity, TComponent, TListener> where TEntity : Entity where TComponent : IComponent
{
    public AnyRemovedEventSystem(IContext<TEntity> context) : base(context) { }

    protected override bool Removed => true;
}

/// <summary>
/// Shorthand that fixes the entity type to the game context; the removed variant follows on the
/// next line.
/// </summary>
public class GameEventSystem<TComponent, TListener> : AnyEventSystem<GameEntity, TComponent, TListener> where TComponent : IComponent { public GameEventSystem(IContext<GameEntity> c) : base(c) { } }
public class GameRemovedEventSystem<TComponent, TListener> : AnyRemovedEventSystem<GameEntity, TComponent, TListener> where TComponent : IComponent { public GameRemovedEventSystem(IContext<GameEntity> c) : base(c) { } }
/// <summary>
/// The meta shorthand has no removed variant, so meta listeners only hear about components that
/// appear or are replaced.
/// </summary>
public class MetaEventSystem<TComponent, TListener> : AnyEventSystem<MetaEntity, TComponent, TListener> where TComponent : IComponent { public MetaEventSystem(IContext<MetaEntity> c) : base(c) { } }

public sealed partial class GameEntity
{
    /// <summary>
    /// Registers the listener on this entity. Because the systems read listeners from all entities,
    /// the entity chosen does not limit which pause changes are heard.
    /// </summary>
    public void AddPausedListener(IPausedListener value) => this.AddListener(value);
    public void AddPausedRemovedListener(IPausedRemovedListener value) => this.AddListener(value);
}

public sealed partial class MetaEntity
{
    /// <summary>
    /// Works like the game-side registration: any meta entity can hold these listeners, and they
    /// hear changes on every meta entity.
    /// </summary>
    public void AddAdsWatchedListener(IAdsWatchedListener value) => this.AddListener(value);
    public void AddGameStateListener(IGameStateListener value) => this.AddListener(value);
}


/// <summary>
/// The second parameter is a list of game entities, so the component's field must carry that list
/// type.
/// </summary>
public interface IBoardElementsListListener { void OnBoardElementsList(GameEntity entity, List<GameEntity> value); }
public class BoardElementsListEventSystem : GameEventSystem<BoardElementsListComponent, IBoardElementsListListener> { public BoardElementsListEventSystem(Contexts c) : base(c.game) { } }
/// <summary>
/// Collected carries no data, so OnCollected receives only the entity.
/// </summary>
public interface ICollectedListener { void OnCollected(GameEntity entity); }
public class CollectedEventSystem : GameEventSystem<CollectedComponent, ICollectedListener> { public CollectedEventSystem(Contexts c) : base(c.game) { } }
/// <summary>
/// Each add or replace of the damage value calls OnDamage with the int held at that time.
/// </summary>
public interface IDamageListener { void OnDamage(GameEntity entity, int value); }
public class DamageEventSystem : GameEventSystem<DamageComponent, IDamageListener> { public DamageEventSystem(Contexts c) : base(c.game) { } }
/// <summary>
/// Score and last score each pass their int value; each ReplaceScore or ReplaceLastScore on
/// GameContext reaches its own listeners.
/// </summary>
public interface ILastScoreListener { void OnLastScore(GameEntity entity, int value); }
public class LastScoreEventSystem : GameEventSystem<LastScoreComponent, ILastScoreListener> { public LastScoreEventSystem(Contexts c) : base(c.game) { } }
/// <summary>
/// Paused is watched in both directions: OnPaused runs when PausedComponent appears, and
/// OnPausedRemoved when it is taken away.
/// </summary>
public interface IPausedListener { void OnPaused(GameEntity entity); }
public class PausedEventSystem : GameEventSystem<PausedComponent, IPausedListener> { public PausedEventSystem(Contexts c) : base(c.game) { } }
public interface IPausedRemovedListener { void OnPausedRemoved(GameEntity entity); }
public class PausedRemovedEventSystem : GameRemovedEventSystem<PausedComponent, IPausedRemovedListener> { public PausedRemovedEventSystem(Contexts c) : base(c.game) { } }
/// <summary>
/// Pause requests are separate flags from Paused itself, and each request fires its own listener
/// when its flag component appears.
/// </summary>
public interface IPauseRequestDisableListener { void OnPauseRequestDisable(GameEntity entity); }
public class PauseRequestDisableEventSystem : GameEventSystem<PauseRequestDisableComponent, IPauseRequestDisableListener> { public PauseRequestDisableEventSystem(Contexts c) : base(c.game) { } }
public interface IPauseRequestEnableListener { void OnPauseRequestEnable(GameEntity entity); }
public class PauseRequestEnableEventSystem : GameEventSystem<PauseRequestEnableComponent, IPauseRequestEnableListener> { public PauseRequestEnableEventSystem(Contexts c) : base(c.game) { } }
/// <summary>
/// The radius arrives as a float; each replace notifies again with the new value.
/// </summary>
public interface IRadiusListener { void OnRadius(GameEntity entity, float value); }
public class RadiusEventSystem : GameEventSystem<RadiusComponent, IRadiusListener> { public RadiusEventSystem(Contexts c) : base(c.game) { } }
/// <summary>
/// Revive and ReviveRequest are reported only when they appear, while ReviveOffer is also reported
/// when it is withdrawn.
/// </summary>
public interface IReviveListener { void OnRevive(GameEntity entity); }
public class ReviveEventSystem : GameEventSystem<ReviveComponent, IReviveListener> { public ReviveEventSystem(Contexts c) : base(c.game) { } }
public interface IReviveOfferListener { void OnReviveOffer(GameEntity entity); }
public class ReviveOfferEventSystem : GameEventSystem<ReviveOfferComponent, IReviveOfferListener> { public ReviveOfferEventSystem(Contexts c) : base(c.game) { } }
/// <summary>
/// The removal twin of ReviveOffer: it fires once the offer component is gone and was not added
/// back before the system ran.
/// </summary>
public interface IReviveOfferRemovedListener { void OnReviveOfferRemoved(GameEntity entity); }
public class ReviveOfferRemovedEventSystem : GameRemovedEventSystem<ReviveOfferComponent, IReviveOfferRemovedListener> { public ReviveOfferRemovedEventSystem(Contexts c) : base(c.game) { } }
public interface IReviveRequestListener { void OnReviveRequest(GameEntity entity); }
public class ReviveRequestEventSystem : GameEventSystem<ReviveRequestComponent, IReviveRequestListener> { public ReviveRequestEventSystem(Contexts c) : base(c.game) { } }
/// <summary>
/// Each replace of the timer calls OnReviveTimer again with the new float, so a value changed every
/// frame notifies every frame.
/// </summary>
public interface IReviveTimerListener { void OnReviveTimer(GameEntity entity, float value); }
public class ReviveTimerEventSystem : GameEventSystem<ReviveTimerComponent, IReviveTimerListener> { public ReviveTimerEventSystem(Contexts c) : base(c.game) { } }
public interface IScoreListener { void OnScore(GameEntity entity, int value); }
public class ScoreEventSystem : GameEventSystem<ScoreComponent, IScoreListener> { public ScoreEventSystem(Contexts c) : base(c.game) { } }
/// <summary>
/// ThreatCollision carries no data, so OnThreatCollision receives only the entity.
/// </summary>
public interface IThreatCollisionListener { void OnThreatCollision(GameEntity entity); }
public class ThreatCollisionEventSystem : GameEventSystem<ThreatCollisionComponent, IThreatCollisionListener> { public ThreatCollisionEventSystem(Contexts c) : base(c.game) { } }

/// <summary>
/// Meta events mirror the game ones on the meta context; none of them watches removal.
/// </summary>
public interface IAchievementCompletedListener { void OnAchievementCompleted(MetaEntity entity); }
public class AchievementCompletedEventSystem : MetaEventSystem<AchievementCompletedComponent, IAchievementCompletedListener> { public AchievementCompletedEventSystem(Contexts c) : base(c.meta) { } }
public interface IAchievementCompletedInCurrentSessionListener { void OnAchievementCompletedInCurrentSession(MetaEntity entity); }
public class AchievementCompletedInCurrentSessionEventSystem : MetaEventSystem<AchievementCompletedInCurrentSessionComponent, IAchievementCompletedInCurrentSessionListener> { public AchievementCompletedInCurrentSessionEventSystem(Contexts c) : base(c.meta) { } }
/// <summary>
/// Receives the count stored by MetaContext.ReplaceAdsWatched.
/// </summary>
public interface IAdsWatchedListener { void OnAdsWatched(MetaEntity entity, int value); }
public class AdsWatchedEventSystem : MetaEventSystem<AdsWatchedComponent, IAdsWatchedListener> { public AdsWatchedEventSystem(Contexts c) : base(c.meta) { } }
public interface IColorSchemeChangedListener { void OnColorSchemeChanged(MetaEntity entity); }
public class ColorSchemeChangedEventSystem : MetaEventSystem<ColorSchemeChangedComponent, IColorSchemeChangedListener> { public ColorSchemeChangedEventSystem(Contexts c) : base(c.meta) { } }
/// <summary>
/// Receives both the current and previous state written by GameStateService.SetState, so a listener
/// can react to a particular transition, e.g. Gameplay to GameOver.
/// </summary>
public interface IGameStateListener { void OnGameState(MetaEntity entity, GameState current, GameState previous); }
public class GameStateEventSystem : MetaEventSystem<GameStateComponent, IGameStateListener> { public GameStateEventSystem(Contexts c) : base(c.meta) { } }
/// <summary>
/// Each ReplaceHighscore call notifies with the stored value; the NewHighscore flag below is
/// reported separately.
/// </summary>
public interface IHighscoreListener { void OnHighscore(MetaEntity entity, int value); }
public class HighscoreEventSystem : MetaEventSystem<HighscoreComponent, IHighscoreListener> { public HighscoreEventSystem(Contexts c) : base(c.meta) { } }
public interface IInAppPurchaseCompletedListener { void OnInAppPurchaseCompleted(MetaEntity entity); }
public class InAppPurchaseCompletedEventSystem : MetaEventSystem<InAppPurchaseCompletedComponent, IInAppPurchaseCompletedListener> { public InAppPurchaseCompletedEventSystem(Contexts c) : base(c.meta) { } }
public interface IInAppPurchaseStartedListener { void OnInAppPurchaseStarted(MetaEntity entity); }
public class InAppPurchaseStartedEventSystem : MetaEventSystem<InAppPurchaseStartedComponent, IInAppPurchaseStartedListener> { public InAppPurchaseStartedEventSystem(Contexts c) : base(c.meta) { } }
public interface IInterstitialAdStartedListener { void OnInterstitialAdStarted(MetaEntity entity); }
public class InterstitialAdStartedEventSystem : MetaEventSystem<InterstitialAdStartedComponent, IInterstitialAdStartedListener> { public InterstitialAdStartedEventSystem(Contexts c) : base(c.meta) { } }
public interface IInterstitialAdWatchedListener { void OnInterstitialAdWatched(MetaEntity entity); }
public class InterstitialAdWatchedEventSystem : MetaEventSystem<InterstitialAdWatchedComponent, IInterstitialAdWatchedListener> { public InterstitialAdWatchedEventSystem(Contexts c) : base(c.meta) { } }
/// <summary>
/// Receives the count stored by MetaContext.ReplaceLoginsInARow.
/// </summary>
public interface ILoginsInARowListener { void OnLoginsInARow(MetaEntity entity, int value); }
public class LoginsInARowEventSystem : MetaEventSystem<LoginsInARowComponent, ILoginsInARowListener> { public LoginsInARowEventSystem(Contexts c) : base(c.meta) { } }
public interface INewHighscoreListener { void OnNewHighscore(MetaEntity entity); }
public class NewHighscoreEventSystem : MetaEventSystem<NewHighscoreComponent, INewHighscoreListener> { public NewHighscoreEventSystem(Contexts c) : base(c.meta) { } }
/// <summary>
/// Receives the string given to MetaEntity.AddNewSkinUnlocked.
/// </summary>
public interface INewSkinUnlockedListener { void OnNewSkinUnlocked(MetaEntity entity, string value); }
public class NewSkinUnlockedEventSystem : MetaEventSystem<NewSkinUnlockedComponent, INewSkinUnlockedListener> { public NewSkinUnlockedEventSystem(Contexts c) : base(c.meta) { } }
/// <summary>
/// Fires when the paying-user flag component appears; clearing the flag notifies no one.
/// </summary>
public interface IPayingUserListener { void OnPayingUser(MetaEntity entity); }
public class PayingUserEventSystem : MetaEventSystem<PayingUserComponent, IPayingUserListener> { public PayingUserEventSystem(Contexts c) : base(c.meta) { } }
/// <summary>
/// The prompt and its three outcomes (declined, finished, postponed) each have their own listener
/// interface and are reported independently.
/// </summary>
public interface IPromptRateUsListener { void OnPromptRateUs(MetaEntity entity); }
public class PromptRateUsEventSystem : MetaEventSystem<PromptRateUsComponent, IPromptRateUsListener> { public PromptRateUsEventSystem(Contexts c) : base(c.meta) { } }
public interface IRateUsDeclinedListener { void OnRateUsDeclined(MetaEntity entity); }
public class RateUsDeclinedEventSystem : MetaEventSystem<RateUsDeclinedComponent, IRateUsDeclinedListener> { public RateUsDeclinedEventSystem(Contexts c) : base(c.meta) { } }
public interface IRateUsFinishedListener { void OnRateUsFinished(MetaEntity entity); }
public class RateUsFinishedEventSystem : MetaEventSystem<RateUsFinishedComponent, IRateUsFinishedListener> { public RateUsFinishedEventSystem(Contexts c) : base(c.meta) { } }
public interface IRateUsPostponedListener { void OnRateUsPostponed(MetaEntity entity); }
public class RateUsPostponedEventSystem : MetaEventSystem<RateUsPostponedComponent, IRateUsPostponedListener> { public RateUsPostponedEventSystem(Contexts c) : base(c.meta) { } }
/// <summary>
/// The rewarded-ad states map one to one onto the context flags isRewardedAdLoadFailed,
/// isRewardedAdStarted and isRewardedAdWatched.
/// </summary>
public interface IRewardedAdLoadFailedListener { void OnRewardedAdLoadFailed(MetaEntity entity); }
public class RewardedAdLoadFailedEventSystem : MetaEventSystem<RewardedAdLoadFailedComponent, IRewardedAdLoadFailedListener> { public RewardedAdLoadFailedEventSystem(Contexts c) : base(c.meta) { } }
public interface IRewardedAdStartedListener { void OnRewardedAdStarted(MetaEntity entity); }
public class RewardedAdStartedEventSystem : MetaEventSystem<RewardedAdStartedComponent, IRewardedAdStartedListener> { public RewardedAdStartedEventSystem(Contexts c) : base(c.meta) { } }
public interface IRewardedAdWatchedListener { void OnRewardedAdWatched(MetaEntity entity); }
public class RewardedAdWatchedEventSystem : MetaEventSystem<RewardedAdWatchedComponent, IRewardedAdWatchedListener> { public RewardedAdWatchedEventSystem(Contexts c) : base(c.meta) { } }
/// <summary>
/// Receives the skin string stored by MetaContext.ReplaceSkin.
/// </summary>
public interface ISkinListener { void OnSkin(MetaEntity entity, string value); }
public class SkinEventSystem : MetaEventSystem<SkinComponent, ISkinListener> { public SkinEventSystem(Contexts c) : base(c.meta) { } }
/// <summary>
/// Receives the int stored by MetaContext.ReplaceStage.
/// </summary>
public interface IStageListener { void OnStage(MetaEntity entity, int value); }
public class StageEventSystem : MetaEventSystem<StageComponent, IStageListener> { public StageEventSystem(Contexts c) : base(c.meta) { } }
/// <summary>
/// The distance and its target are separate floats with separate events, so a listener that needs
/// both must read the other from MetaContext.
/// </summary>
public interface IStageDistanceListener { void OnStageDistance(MetaEntity entity, float value); }
public class StageDistanceEventSystem : MetaEventSystem<StageDistanceComponent, IStageDistanceListener> { public StageDistanceEventSystem(Contexts c) : base(c.meta) { } }
public interface IStageDistanceTargetListener { void OnStageDistanceTarget(MetaEntity entity, float value); }
public class StageDistanceTargetEventSystem : MetaEventSystem<StageDistanceTargetComponent, IStageDistanceTargetListener> { public StageDistanceTargetEventSystem(Contexts c) : base(c.meta) { } }
/// <summary>
/// Receives the int stored by MetaContext.ReplaceStageFinishedResult.
/// </summary>
public interface IStageFinishedResultListener { void OnStageFinishedResult(MetaEntity entity, int value); }
public class StageFinishedResultEventSystem : MetaEventSystem<StageFinishedResultComponent, IStageFinishedResultListener> { public StageFinishedResultEventSystem(Contexts c) : base(c.meta) { } }
/// <summary>
/// TutorialRequested carries no data, so OnTutorialRequested receives only the entity.
/// </summary>
public interface ITutorialRequestedListener { void OnTutorialRequested(MetaEntity entity); }
public class TutorialRequestedEventSystem : MetaEventSystem<TutorialRequestedComponent, ITutorialRequestedListener> { public TutorialRequestedEventSystem(Contexts c) : base(c.meta) { } }
