// Stands for the output of the Entitas code generator, written by hand in short form: the
// contexts, their entities and matchers, and the "Actor" entity index.
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Zalvevex;
using Zalvevex.Actor;

public partial class Contexts
{
    /// <summary>
    /// Backing store for sharedInstance; it is null until the first read.
    /// </summary>
    private static Contexts _sharedInstance;

    public static Contexts sharedInstance
    {
        // Built lazily on first read. Assigning null makes the next read build a new Contexts,
        // with new contexts and a new Actor index.
        get => _sharedInstance ??= new Contexts();
        set => _sharedInstance = value;
    }

    /// <summary>
    /// Each Contexts owns its own three contexts, so systems built from different Contexts
    /// instances never see each other's entities.
    /// </summary>
    public GameContext game { get; } = new GameContext();
    public MetaContext meta { get; } = new MetaContext();
    public InputContext input { get; } = new InputContext();

    public Contexts()
    {
        // Indexes game entities by ActorComponent.value under the name "Actor". Being a primary
        // index, it maps each actor to at most one entity, and Entitas raises if a second entity
        // gets the same actor.
        game.AddEntityIndex(new PrimaryEntityIndex<GameEntity, IActor>("Actor", game.GetGroup(GameMatcher.Actor), e => e.actor.value));
    }
}

/// <summary>
/// The "Game" name ties [Game] components to this context; GameCleanupSystems searches for types
/// marked with this attribute.
/// </summary>
public sealed class GameAttribute : ContextAttribute { public GameAttribute() : base("Game") { } }
public sealed class InputAttribute : ContextAttribute { public InputAttribute() : base("Input") { } }

public sealed partial class GameContext : Context<GameEntity> { }
public sealed partial class MetaContext : Context<MetaEntity> { }
public sealed partial class InputContext : Context<InputEntity> { }
public sealed partial class GameEntity : Entity { }
public sealed partial class MetaEntity : Entity { }
public sealed partial class InputEntity : Entity { }

/// <summary>
/// Each property builds a new single-component AllOf matcher on every access.
/// </summary>
public static class GameMatcher
{
    /// <summary>
    /// The group behind the Actor entity index is built from this matcher.
    /// </summary>
    public static IMatcher<GameEntity> Actor => Matcher<GameEntity>.AllOf(typeof(ActorComponent));
    public static IMatcher<GameEntity> Collected => Matcher<GameEntity>.AllOf(typeof(CollectedComponent));
    public static IMatcher<GameEntity> PauseRequestEnable => Matcher<GameEntity>.AllOf(typeof(PauseRequestEnableComponent));
    public static IMatcher<GameEntity> PauseRequestDisable => Matcher<GameEntity>.AllOf(typeof(PauseRequestDisableComponent));
}

public static class MetaMatcher
{
    public static IMatcher<MetaEntity> CloudSaveSyncCompleted => Matcher<MetaEntity>.AllOf(typeof(CloudSaveSyncCompletedComponent));
    /// <summary>
    /// Matches entities holding GameStateComponent directly; the context-level unique state is read
    /// through MetaContext instead.
    /// </summary>
    public static IMatcher<MetaEntity> GameState => Matcher<MetaEntity>.AllOf(typeof(GameStateComponent));
    public static IMatcher<MetaEntity> InterstitialAdStarted => Matcher<MetaEntity>.AllOf(typeof(InterstitialAdStartedComponent));
    public static IMatcher<MetaEntity> InterstitialAdWatched => Matcher<MetaEntity>.AllOf(typeof(InterstitialAdWatchedComponent));
    public static IMatcher<MetaEntity> LoginsInARow => Matcher<MetaEntity>.AllOf(typeof(LoginsInARowComponent));
    public static IMatcher<MetaEntity> NewHighscore => Matcher<MetaEntity>.AllOf(typeof(NewHighscoreComponent));
    public static IMatcher<MetaEntity> NewSkinUnlocked => Matcher<MetaEntity>.AllOf(typeof(NewSkinUnlockedComponent));
    public static IMatcher<MetaEntity> RewardedAdLoadFailed => Matcher<MetaEntity>.AllOf(typeof(RewardedAdLoadFailedComponent));
    public static IMatcher<MetaEntity> RewardedAdStarted => Matcher<MetaEntity>.AllOf(typeof(RewardedAdStartedComponent));
    public static IMatcher<MetaEntity> RewardedAdWatched => Matcher<MetaEntity>.AllOf(typeof(RewardedAdWatchedComponent));
    public static IMatcher<MetaEntity> SaveRequest => Matcher<MetaEntity>.AllOf(typeof(SaveRequestComponent));
    public static IMatcher<MetaEntity> Stage => Matcher<MetaEntity>.AllOf(typeof(StageComponent));
    public static IMatcher<MetaEntity> StageDistance => Matcher<MetaEntity>.AllOf(typeof(StageDistanceComponent));
}
