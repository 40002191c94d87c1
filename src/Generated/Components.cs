// Stands for the output of the Entitas code generator, written by hand in short form: the
// component members of the entities, and of the contexts for unique components.
using System.Collections.Generic;
using Entitas;
using Zalvevex;
using Zalvevex.Actor;

public sealed partial class GameEntity
{
    /// <summary>
    /// The Actor entity index keys game entities by this value.
    /// </summary>
    public ActorComponent actor => Get<ActorComponent>();
    /// <summary>
    /// Adds rather than replaces, so the entity must not already hold an ActorComponent; Entitas
    /// raises if one is there.
    /// </summary>
    public void AddActor(IActor newValue) => AddComponent(new ActorComponent { value = newValue });
    /// <summary>
    /// A data-less flag: reading checks whether the component is present, and writing goes through
    /// Flag. Its presence is what CollectedEventSystem reports.
    /// </summary>
    public bool isCollected { get => Has<CollectedComponent>(); set => Flag<CollectedComponent>(value); }
}

public sealed partial class GameContext
{
    /// <summary>
    /// Unique components exist once per context rather than on a chosen entity. Each Replace builds
    /// a fresh component with the new value instead of editing the old one.
    /// </summary>
    public ScoreComponent score => GetUnique<ScoreComponent>();
    public void ReplaceScore(int newValue) => SetUnique(new ScoreComponent { value = newValue });
    public LastScoreComponent lastScore => GetUnique<LastScoreComponent>();
    /// <summary>
    /// The last score is kept separately from the running score, and each has its own event system.
    /// </summary>
    public void ReplaceLastScore(int newValue) => SetUnique(new LastScoreComponent { value = newValue });
    /// <summary>
    /// These are three separate flags: a request to pause, a request to unpause, and the resulting
    /// paused state. Each has its own event system, so asking to pause and being paused can be told
    /// apart.
    /// </summary>
    public bool isPaused { get => HasUnique<PausedComponent>(); set => SetFlag<PausedComponent>(value); }
    public bool isPauseRequestEnable { get => HasUnique<PauseRequestEnableComponent>(); set => SetFlag<PauseRequestEnableComponent>(value); }
    public bool isPauseRequestDisable { get => HasUnique<PauseRequestDisableComponent>(); set => SetFlag<PauseRequestDisableComponent>(value); }
}

public sealed partial class MetaEntity
{
    /// <summary>
    /// An entity-level game state; GameStateService reads and writes the context-level one instead.
    /// </summary>
    public GameStateComponent gameState => Get<GameStateComponent>();
    public bool hasGameState => Has<GameStateComponent>();
    /// <summary>
    /// The entity has only a presence check; the value accessors for stage distance are on
    /// MetaContext.
    /// </summary>
    public bool hasStageDistance => Has<StageDistanceComponent>();
    public NewSkinUnlockedComponent newSkinUnlocked => Get<NewSkinUnlockedComponent>();
    public bool hasNewSkinUnlocked => Has<NewSkinUnlockedComponent>();
    /// <summary>
    /// Uses Add, so a second unlock on the same entity while the first is still present raises. The
    /// string is what INewSkinUnlockedListener receives.
    /// </summary>
    public void AddNewSkinUnlocked(string newValue) => AddComponent(new NewSkinUnlockedComponent { value = newValue });
    public bool isNewHighscore { get => Has<NewHighscoreComponent>(); set => Flag<NewHighscoreComponent>(value); }
    /// <summary>
    /// Backed by the same SaveRequestComponent type as MetaContext.flagSaveRequest.
    /// </summary>
    public bool flagSaveRequest { get => Has<SaveRequestComponent>(); set => Flag<SaveRequestComponent>(value); }
    public bool flagCloudSaveSyncCompleted { get => Has<CloudSaveSyncCompletedComponent>(); set => Flag<CloudSaveSyncCompletedComponent>(value); }
}

public sealed partial class MetaContext
{
    public AdsWatchedComponent adsWatched => GetUnique<AdsWatchedComponent>();
    public bool hasAdsWatched => HasUnique<AdsWatchedComponent>();
    /// <summary>
    /// Each call reaches IAdsWatchedListener with the new count.
    /// </summary>
    public void ReplaceAdsWatched(int newValue) => SetUnique(new AdsWatchedComponent { value = newValue });
    public GameStateComponent gameState => GetUnique<GameStateComponent>();
    public bool hasGameState => HasUnique<GameStateComponent>();
    /// <summary>
    /// Both values are written together. GameStateService passes the old current value as
    /// newPrevious, e.g. going from Menu to Gameplay stores current Gameplay and previous Menu.
    /// </summary>
    public void ReplaceGameState(GameState newCurrent, GameState newPrevious) => SetUnique(new GameStateComponent { current = newCurrent, previous = newPrevious });
    public HighscoreComponent highscore => GetUnique<HighscoreComponent>();
    /// <summary>
    /// Replacing with a lower value is allowed here; no comparison is made before storing.
    /// </summary>
    public void ReplaceHighscore(int newValue) => SetUnique(new HighscoreComponent { value = newValue });
    public LoginsInARowComponent loginsInARow => GetUnique<LoginsInARowComponent>();
    public void ReplaceLoginsInARow(int newValue) => SetUnique(new LoginsInARowComponent { value = newValue });
    public SkinComponent skin => GetUnique<SkinComponent>();
    public void ReplaceSkin(string newValue) => SetUnique(new SkinComponent { value = newValue });
    public StageComponent stage => GetUnique<StageComponent>();
    public void ReplaceStage(int newValue) => SetUnique(new StageComponent { value = newValue });
    public StageDistanceComponent stageDistance => GetUnique<StageDistanceComponent>();
    public bool hasStageDistance => HasUnique<StageDistanceComponent>();
    /// <summary>
    /// A float progress value; it is paired with the target stored by ReplaceStageDistanceTarget,
    /// and each has its own event.
    /// </summary>
    public void ReplaceStageDistance(float newValue) => SetUnique(new StageDistanceComponent { value = newValue });
    public StageDistanceTargetComponent stageDistanceTarget => GetUnique<StageDistanceTargetComponent>();
    public void ReplaceStageDistanceTarget(float newValue) => SetUnique(new StageDistanceTargetComponent { value = newValue });
    public StageFinishedResultComponent stageFinishedResult => GetUnique<StageFinishedResultComponent>();
    public void ReplaceStageFinishedResult(int newValue) => SetUnique(new StageFinishedResultComponent { value = newValue });
    /// <summary>
    /// Context-level flags; each has a matching event system that fires when the flag component
    /// appears.
    /// </summary>
    public bool isPayingUser { get => HasUnique<PayingUserComponent>(); set => SetFlag<PayingUserComponent>(value); }
    public bool isInAppPurchaseStarted { get => HasUnique<InAppPurchaseStartedComponent>(); set => SetFlag<InAppPurchaseStartedComponent>(value); }
    public bool isInAppPurchaseCompleted { get => HasUnique<InAppPurchaseCompletedComponent>(); set => SetFlag<InAppPurchaseCompletedComponent>(value); }
    /// <summary>
    /// The rewarded-ad start, watched and load-failed states are separate flags, so more than one
    /// can be set at a time.
    /// </summary>
    public bool isRewardedAdStarted { get => HasUnique<RewardedAdStartedComponent>(); set => SetFlag<RewardedAdStartedComponent>(value); }
    public bool isRewardedAdWatched { get => HasUnique<RewardedAdWatchedComponent>(); set => SetFlag<RewardedAdWatchedComponent>(value); }
    public bool isRewardedAdLoadFailed { get => HasUnique<RewardedAdLoadFailedComponent>(); set => SetFlag<RewardedAdLoadFailedComponent>(value); }
    public bool isInterstitialAdStarted { get => HasUnique<InterstitialAdStartedComponent>(); set => SetFlag<InterstitialAdStartedComponent>(value); }
    public bool isInterstitialAdWatched { get => HasUnique<InterstitialAdWatchedComponent>(); set => SetFlag<InterstitialAdWatchedComponent>(value); }
    /// <summary>
    /// The context-level twin of MetaEntity.flagSaveRequest, backed by the same component type.
    /// </summary>
    public bool flagSaveRequest { get => HasUnique<SaveRequestComponent>(); set => SetFlag<SaveRequestComponent>(value); }
}
