/*
 * Gathers twenty-seven meta-level event systems into one Entitas Feature, so they can be
 * registered and run together as one group beside other features; each system is built from the
 * Contexts object given to the constructor.
 */
using Entitas;

public sealed class MetaEventSystems : Feature {
    /// <summary>
    /// The constructor only builds and adds systems and keeps no state of its own. Children run in
    /// the order they were added, which here follows their class names case-insensitively. Putting
    /// a new system at its alphabetical place therefore sets when it runs relative to its
    /// neighbours.
    /// </summary>
    public MetaEventSystems(Contexts contexts) {
        Add(new AchievementCompletedEventSystem(contexts));
        Add(new AchievementCompletedInCurrentSessionEventSystem(contexts));
        Add(new AdsWatchedEventSystem(contexts));
        Add(new ColorSchemeChangedEventSystem(contexts));
        Add(new GameStateEventSystem(contexts));
        Add(new HighscoreEventSystem(contexts));
        Add(new InAppPurchaseCompletedEventSystem(contexts));
        Add(new InAppPurchaseStartedEventSystem(contexts));
        Add(new InterstitialAdStartedEventSystem(contexts));
        Add(new InterstitialAdWatchedEventSystem(contexts));
        Add(new LoginsInARowEventSystem(contexts));
        Add(new NewHighscoreEventSystem(contexts));
        Add(new NewSkinUnlockedEventSystem(contexts));
        Add(new PayingUserEventSystem(contexts));
        Add(new PromptRateUsEventSystem(contexts));
        Add(new RateUsDeclinedEventSystem(contexts));
        Add(new RateUsFinishedEventSystem(contexts));
        Add(new RateUsPostponedEventSystem(contexts));
        Add(new RewardedAdLoadFailedEventSystem(contexts));
        Add(new RewardedAdStartedEventSystem(contexts));
        Add(new RewardedAdWatchedEventSystem(contexts));
        Add(new SkinEventSystem(contexts));
        Add(new StageEventSystem(contexts));
        Add(new StageDistanceEventSystem(contexts));
        Add(new StageDistanceTargetEventSystem(contexts));
        Add(new StageFinishedResultEventSystem(contexts));
        Add(new TutorialRequestedEventSystem(contexts));
    }
}
