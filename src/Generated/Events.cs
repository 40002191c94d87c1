// Stands for the output of the Entitas code generator, written by hand in short form: for each
// [Event(EventTarget.Any)] component, its listener interface and the event system that calls every
// listener when the component is added or replaced (or removed, for the Removed events).
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Zalvevex;

public sealed class ListenerComponent<TListener> : IComponent
{
    public List<TListener> value = new List<TListener>();
}

public static class ListenerExtensions
{
    public static void AddListener<TListener>(this Entity entity, TListener listener)
    {
        var listeners = entity.Get<ListenerComponent<TListener>>() ?? new ListenerComponent<TListener>();
        listeners.value.Add(listener);
        entity.Replace(listeners);
    }
}

public class AnyEventSystem<TEntity, TComponent, TListener> : ReactiveSystem<TEntity> where TEntity : Entity where TComponent : IComponent
{
    private readonly IGroup<TEntity> _listeners;
    private readonly Action<TListener, TEntity> _notify;

    public AnyEventSystem(IContext<TEntity> context, Action<TListener, TEntity> notify) : base(context)
    {
        _listeners = context.GetGroup(Matcher<TEntity>.AllOf(typeof(ListenerComponent<TListener>)));
        _notify = notify;
    }

    protected virtual bool Removed => false;

    protected override ICollector<TEntity> GetTrigger(IContext<TEntity> context)
    {
        var matcher = Matcher<TEntity>.AllOf(typeof(TComponent));
        return context.CreateCollector(Removed ? matcher.Removed() : matcher.Added());
    }

    protected override bool Filter(TEntity entity) => entity.Has<TComponent>() != Removed;

    protected override void Execute(List<TEntity> entities)
    {
        foreach (var entity in entities)
        {
            foreach (var listener in _listeners.GetEntities().SelectMany(e => e.Get<ListenerComponent<TListener>>().value.ToArray()))
            {
                _notify(listener, entity);
            }
        }
    }
}

public class AnyRemovedEventSystem<TEntity, TComponent, TListener> : AnyEventSystem<TEntity, TComponent, TListener> where TEntity : Entity where TComponent : IComponent
{
    public AnyRemovedEventSystem(IContext<TEntity> context, Action<TListener, TEntity> notify) : base(context, notify) { }

    protected override bool Removed => true;
}

public sealed partial class GameEntity
{
    public void AddPausedListener(IPausedListener value) => this.AddListener(value);
    public void AddPausedRemovedListener(IPausedRemovedListener value) => this.AddListener(value);
}

public sealed partial class MetaEntity
{
    public void AddAdsWatchedListener(IAdsWatchedListener value) => this.AddListener(value);
    public void AddGameStateListener(IGameStateListener value) => this.AddListener(value);
}


public interface IBoardElementsListListener { void OnBoardElementsList(GameEntity entity, List<GameEntity> value); }
public sealed class BoardElementsListEventSystem : AnyEventSystem<GameEntity, BoardElementsListComponent, IBoardElementsListListener> { public BoardElementsListEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnBoardElementsList(e, e.boardElementsList.value)) { } }
public interface ICollectedListener { void OnCollected(GameEntity entity); }
public sealed class CollectedEventSystem : AnyEventSystem<GameEntity, CollectedComponent, ICollectedListener> { public CollectedEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnCollected(e)) { } }
public interface IDamageListener { void OnDamage(GameEntity entity, int value); }
public sealed class DamageEventSystem : AnyEventSystem<GameEntity, DamageComponent, IDamageListener> { public DamageEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnDamage(e, e.damage.value)) { } }
public interface ILastScoreListener { void OnLastScore(GameEntity entity, int value); }
public sealed class LastScoreEventSystem : AnyEventSystem<GameEntity, LastScoreComponent, ILastScoreListener> { public LastScoreEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnLastScore(e, e.lastScore.value)) { } }
public interface IPausedListener { void OnPaused(GameEntity entity); }
public sealed class PausedEventSystem : AnyEventSystem<GameEntity, PausedComponent, IPausedListener> { public PausedEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnPaused(e)) { } }
public interface IPausedRemovedListener { void OnPausedRemoved(GameEntity entity); }
public sealed class PausedRemovedEventSystem : AnyRemovedEventSystem<GameEntity, PausedComponent, IPausedRemovedListener> { public PausedRemovedEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnPausedRemoved(e)) { } }
public interface IPauseRequestDisableListener { void OnPauseRequestDisable(GameEntity entity); }
public sealed class PauseRequestDisableEventSystem : AnyEventSystem<GameEntity, PauseRequestDisableComponent, IPauseRequestDisableListener> { public PauseRequestDisableEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnPauseRequestDisable(e)) { } }
public interface IPauseRequestEnableListener { void OnPauseRequestEnable(GameEntity entity); }
public sealed class PauseRequestEnableEventSystem : AnyEventSystem<GameEntity, PauseRequestEnableComponent, IPauseRequestEnableListener> { public PauseRequestEnableEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnPauseRequestEnable(e)) { } }
public interface IRadiusListener { void OnRadius(GameEntity entity, float value); }
public sealed class RadiusEventSystem : AnyEventSystem<GameEntity, RadiusComponent, IRadiusListener> { public RadiusEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnRadius(e, e.radius.value)) { } }
public interface IReviveListener { void OnRevive(GameEntity entity); }
public sealed class ReviveEventSystem : AnyEventSystem<GameEntity, ReviveComponent, IReviveListener> { public ReviveEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnRevive(e)) { } }
public interface IReviveOfferListener { void OnReviveOffer(GameEntity entity); }
public sealed class ReviveOfferEventSystem : AnyEventSystem<GameEntity, ReviveOfferComponent, IReviveOfferListener> { public ReviveOfferEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnReviveOffer(e)) { } }
public interface IReviveOfferRemovedListener { void OnReviveOfferRemoved(GameEntity entity); }
public sealed class ReviveOfferRemovedEventSystem : AnyRemovedEventSystem<GameEntity, ReviveOfferComponent, IReviveOfferRemovedListener> { public ReviveOfferRemovedEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnReviveOfferRemoved(e)) { } }
public interface IReviveRequestListener { void OnReviveRequest(GameEntity entity); }
public sealed class ReviveRequestEventSystem : AnyEventSystem<GameEntity, ReviveRequestComponent, IReviveRequestListener> { public ReviveRequestEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnReviveRequest(e)) { } }
public interface IReviveTimerListener { void OnReviveTimer(GameEntity entity, float value); }
public sealed class ReviveTimerEventSystem : AnyEventSystem<GameEntity, ReviveTimerComponent, IReviveTimerListener> { public ReviveTimerEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnReviveTimer(e, e.reviveTimer.value)) { } }
public interface IScoreListener { void OnScore(GameEntity entity, int value); }
public sealed class ScoreEventSystem : AnyEventSystem<GameEntity, ScoreComponent, IScoreListener> { public ScoreEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnScore(e, e.score.value)) { } }
public interface IThreatCollisionListener { void OnThreatCollision(GameEntity entity); }
public sealed class ThreatCollisionEventSystem : AnyEventSystem<GameEntity, ThreatCollisionComponent, IThreatCollisionListener> { public ThreatCollisionEventSystem(Contexts contexts) : base(contexts.game, (l, e) => l.OnThreatCollision(e)) { } }

public interface IAchievementCompletedListener { void OnAchievementCompleted(MetaEntity entity); }
public sealed class AchievementCompletedEventSystem : AnyEventSystem<MetaEntity, AchievementCompletedComponent, IAchievementCompletedListener> { public AchievementCompletedEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnAchievementCompleted(e)) { } }
public interface IAchievementCompletedInCurrentSessionListener { void OnAchievementCompletedInCurrentSession(MetaEntity entity); }
public sealed class AchievementCompletedInCurrentSessionEventSystem : AnyEventSystem<MetaEntity, AchievementCompletedInCurrentSessionComponent, IAchievementCompletedInCurrentSessionListener> { public AchievementCompletedInCurrentSessionEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnAchievementCompletedInCurrentSession(e)) { } }
public interface IAdsWatchedListener { void OnAdsWatched(MetaEntity entity, int value); }
public sealed class AdsWatchedEventSystem : AnyEventSystem<MetaEntity, AdsWatchedComponent, IAdsWatchedListener> { public AdsWatchedEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnAdsWatched(e, e.adsWatched.value)) { } }
public interface IColorSchemeChangedListener { void OnColorSchemeChanged(MetaEntity entity); }
public sealed class ColorSchemeChangedEventSystem : AnyEventSystem<MetaEntity, ColorSchemeChangedComponent, IColorSchemeChangedListener> { public ColorSchemeChangedEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnColorSchemeChanged(e)) { } }
public interface IGameStateListener { void OnGameState(MetaEntity entity, GameState current, GameState previous); }
public sealed class GameStateEventSystem : AnyEventSystem<MetaEntity, GameStateComponent, IGameStateListener> { public GameStateEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnGameState(e, e.gameState.current, e.gameState.previous)) { } }
public interface IHighscoreListener { void OnHighscore(MetaEntity entity, int value); }
public sealed class HighscoreEventSystem : AnyEventSystem<MetaEntity, HighscoreComponent, IHighscoreListener> { public HighscoreEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnHighscore(e, e.highscore.value)) { } }
public interface IInAppPurchaseCompletedListener { void OnInAppPurchaseCompleted(MetaEntity entity); }
public sealed class InAppPurchaseCompletedEventSystem : AnyEventSystem<MetaEntity, InAppPurchaseCompletedComponent, IInAppPurchaseCompletedListener> { public InAppPurchaseCompletedEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnInAppPurchaseCompleted(e)) { } }
public interface IInAppPurchaseStartedListener { void OnInAppPurchaseStarted(MetaEntity entity); }
public sealed class InAppPurchaseStartedEventSystem : AnyEventSystem<MetaEntity, InAppPurchaseStartedComponent, IInAppPurchaseStartedListener> { public InAppPurchaseStartedEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnInAppPurchaseStarted(e)) { } }
public interface IInterstitialAdStartedListener { void OnInterstitialAdStarted(MetaEntity entity); }
public sealed class InterstitialAdStartedEventSystem : AnyEventSystem<MetaEntity, InterstitialAdStartedComponent, IInterstitialAdStartedListener> { public InterstitialAdStartedEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnInterstitialAdStarted(e)) { } }
public interface IInterstitialAdWatchedListener { void OnInterstitialAdWatched(MetaEntity entity); }
public sealed class InterstitialAdWatchedEventSystem : AnyEventSystem<MetaEntity, InterstitialAdWatchedComponent, IInterstitialAdWatchedListener> { public InterstitialAdWatchedEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnInterstitialAdWatched(e)) { } }
public interface ILoginsInARowListener { void OnLoginsInARow(MetaEntity entity, int value); }
public sealed class LoginsInARowEventSystem : AnyEventSystem<MetaEntity, LoginsInARowComponent, ILoginsInARowListener> { public LoginsInARowEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnLoginsInARow(e, e.loginsInARow.value)) { } }
public interface INewHighscoreListener { void OnNewHighscore(MetaEntity entity); }
public sealed class NewHighscoreEventSystem : AnyEventSystem<MetaEntity, NewHighscoreComponent, INewHighscoreListener> { public NewHighscoreEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnNewHighscore(e)) { } }
public interface INewSkinUnlockedListener { void OnNewSkinUnlocked(MetaEntity entity, string value); }
public sealed class NewSkinUnlockedEventSystem : AnyEventSystem<MetaEntity, NewSkinUnlockedComponent, INewSkinUnlockedListener> { public NewSkinUnlockedEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnNewSkinUnlocked(e, e.newSkinUnlocked.value)) { } }
public interface IPayingUserListener { void OnPayingUser(MetaEntity entity); }
public sealed class PayingUserEventSystem : AnyEventSystem<MetaEntity, PayingUserComponent, IPayingUserListener> { public PayingUserEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnPayingUser(e)) { } }
public interface IPromptRateUsListener { void OnPromptRateUs(MetaEntity entity); }
public sealed class PromptRateUsEventSystem : AnyEventSystem<MetaEntity, PromptRateUsComponent, IPromptRateUsListener> { public PromptRateUsEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnPromptRateUs(e)) { } }
public interface IRateUsDeclinedListener { void OnRateUsDeclined(MetaEntity entity); }
public sealed class RateUsDeclinedEventSystem : AnyEventSystem<MetaEntity, RateUsDeclinedComponent, IRateUsDeclinedListener> { public RateUsDeclinedEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnRateUsDeclined(e)) { } }
public interface IRateUsFinishedListener { void OnRateUsFinished(MetaEntity entity); }
public sealed class RateUsFinishedEventSystem : AnyEventSystem<MetaEntity, RateUsFinishedComponent, IRateUsFinishedListener> { public RateUsFinishedEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnRateUsFinished(e)) { } }
public interface IRateUsPostponedListener { void OnRateUsPostponed(MetaEntity entity); }
public sealed class RateUsPostponedEventSystem : AnyEventSystem<MetaEntity, RateUsPostponedComponent, IRateUsPostponedListener> { public RateUsPostponedEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnRateUsPostponed(e)) { } }
public interface IRewardedAdLoadFailedListener { void OnRewardedAdLoadFailed(MetaEntity entity); }
public sealed class RewardedAdLoadFailedEventSystem : AnyEventSystem<MetaEntity, RewardedAdLoadFailedComponent, IRewardedAdLoadFailedListener> { public RewardedAdLoadFailedEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnRewardedAdLoadFailed(e)) { } }
public interface IRewardedAdStartedListener { void OnRewardedAdStarted(MetaEntity entity); }
public sealed class RewardedAdStartedEventSystem : AnyEventSystem<MetaEntity, RewardedAdStartedComponent, IRewardedAdStartedListener> { public RewardedAdStartedEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnRewardedAdStarted(e)) { } }
public interface IRewardedAdWatchedListener { void OnRewardedAdWatched(MetaEntity entity); }
public sealed class RewardedAdWatchedEventSystem : AnyEventSystem<MetaEntity, RewardedAdWatchedComponent, IRewardedAdWatchedListener> { public RewardedAdWatchedEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnRewardedAdWatched(e)) { } }
public interface ISkinListener { void OnSkin(MetaEntity entity, string value); }
public sealed class SkinEventSystem : AnyEventSystem<MetaEntity, SkinComponent, ISkinListener> { public SkinEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnSkin(e, e.skin.value)) { } }
public interface IStageListener { void OnStage(MetaEntity entity, int value); }
public sealed class StageEventSystem : AnyEventSystem<MetaEntity, StageComponent, IStageListener> { public StageEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnStage(e, e.stage.value)) { } }
public interface IStageDistanceListener { void OnStageDistance(MetaEntity entity, float value); }
public sealed class StageDistanceEventSystem : AnyEventSystem<MetaEntity, StageDistanceComponent, IStageDistanceListener> { public StageDistanceEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnStageDistance(e, e.stageDistance.value)) { } }
public interface IStageDistanceTargetListener { void OnStageDistanceTarget(MetaEntity entity, float value); }
public sealed class StageDistanceTargetEventSystem : AnyEventSystem<MetaEntity, StageDistanceTargetComponent, IStageDistanceTargetListener> { public StageDistanceTargetEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnStageDistanceTarget(e, e.stageDistanceTarget.value)) { } }
public interface IStageFinishedResultListener { void OnStageFinishedResult(MetaEntity entity, int value); }
public sealed class StageFinishedResultEventSystem : AnyEventSystem<MetaEntity, StageFinishedResultComponent, IStageFinishedResultListener> { public StageFinishedResultEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnStageFinishedResult(e, e.stageFinishedResult.value)) { } }
public interface ITutorialRequestedListener { void OnTutorialRequested(MetaEntity entity); }
public sealed class TutorialRequestedEventSystem : AnyEventSystem<MetaEntity, TutorialRequestedComponent, ITutorialRequestedListener> { public TutorialRequestedEventSystem(Contexts contexts) : base(contexts.meta, (l, e) => l.OnTutorialRequested(e)) { } }
