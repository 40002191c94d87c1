/*
 * Declares the meta context components that the systems read and replace. Every one carries
 * Event(EventTarget.Any), from which Entitas generates listeners that hear when it is added. All
 * of them except NewSkinUnlocked are Unique, one per context. The data components hold progress
 * such as stage, highscore, skin and login streak, while the bodiless ones are signals whose
 * presence alone triggers reactive systems such as the music ones.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Meta, Unique, Event(EventTarget.Any)] public class AdsWatchedComponent : IComponent { public int value; }
    /// <summary>
    /// previous keeps the state that was left, next to the current one.
    /// </summary>
    [Meta, Unique, Event(EventTarget.Any)] public class GameStateComponent : IComponent { public GameState current; public GameState previous; }
    [Meta, Unique, Event(EventTarget.Any)] public class HighscoreComponent : IComponent { public int value; }
    [Meta, Unique, Event(EventTarget.Any)] public class LoginsInARowComponent : IComponent { public int value; }
    [Meta, Unique, Event(EventTarget.Any)] public class SkinComponent : IComponent { public string value; }
    [Meta, Unique, Event(EventTarget.Any)] public class StageComponent : IComponent { public int value; }
    /// <summary>
    /// StageDistanceSystem adds Time.deltaTime to this, so it counts seconds of gameplay, and
    /// StageDistanceTarget uses the same unit.
    /// </summary>
    [Meta, Unique, Event(EventTarget.Any)] public class StageDistanceComponent : IComponent { public float value; }
    [Meta, Unique, Event(EventTarget.Any)] public class StageDistanceTargetComponent : IComponent { public float value; }
    /// <summary>
    /// Holds the number of the stage just completed, written by ProgressStageSystem before Stage
    /// moves on.
    /// </summary>
    [Meta, Unique, Event(EventTarget.Any)] public class StageFinishedResultComponent : IComponent { public int value; }
    /// <summary>
    /// Not unique, so several unlocks can exist at once; UpdateSkinWidgetsOnSkinUnlock handles them
    /// in one batch, and the last one becomes the current skin.
    /// </summary>
    [Meta, Event(EventTarget.Any)] public class NewSkinUnlockedComponent : IComponent { public string value; }

    // One-shot signals, destroyed at the end of the frame.
    [Meta, Unique, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)] public class InAppPurchaseCompletedComponent : IComponent { }
    [Meta, Unique, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)] public class RewardedAdStartedComponent : IComponent { }
    [Meta, Unique, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)] public class RewardedAdWatchedComponent : IComponent { }
    /// <summary>
    /// EnableMusicAfterAdSystem treats a failed rewarded load like a finished ad and resumes the
    /// music.
    /// </summary>
    [Meta, Unique, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)] public class RewardedAdLoadFailedComponent : IComponent { }
    [Meta, Unique, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)] public class InterstitialAdStartedComponent : IComponent { }
    [Meta, Unique, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)] public class InterstitialAdWatchedComponent : IComponent { }
    [Meta, Unique, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)] public class PromptRateUsComponent : IComponent { }
    [Meta, Unique, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)] public class RateUsDeclinedComponent : IComponent { }
    [Meta, Unique, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)] public class RateUsFinishedComponent : IComponent { }
    [Meta, Unique, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)] public class RateUsPostponedComponent : IComponent { }
    [Meta, Unique, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)] public class AchievementCompletedComponent : IComponent { }
    [Meta, Unique, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)] public class AchievementCompletedInCurrentSessionComponent : IComponent { }
    [Meta, Unique, Cleanup(CleanupMode.DestroyEntity), Event(EventTarget.Any)] public class ColorSchemeChangedComponent : IComponent { }
}
