/*
 * Drives background music from meta signals. A game state change plays the music for the new
 * state, either ad-start signal pauses it, and a watched ad of either kind or a failed rewarded ad
 * load resumes it. Each of these is a TriggeredSystem, so it acts only on frames where its
 * components were added or replaced.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class SetupMusicOnGameStateChangeSystem : TriggeredSystem<MetaEntity>
    {
        [Inject] private readonly SoundsService _sounds;

        public SetupMusicOnGameStateChangeSystem(Contexts contexts) : base(contexts, contexts.meta)
        {
        }

        protected override IMatcher<MetaEntity> Trigger => MetaMatcher.GameState;

        protected override void Execute(List<MetaEntity> entities)
        {
            // Reads the unique current state instead of the entities, so several changes in one
            // frame give a single call with the latest state.
            _sounds.PlayMusic(_contexts.meta.gameState.current);
        }
    }

    public class DisableMusicOnAdSystem : TriggeredSystem<MetaEntity>
    {
        [Inject] private readonly SoundsService _sounds;

        public DisableMusicOnAdSystem(Contexts contexts) : base(contexts, contexts.meta)
        {
        }

        protected override IMatcher<MetaEntity> Trigger => Matcher<MetaEntity>.AnyOf(MetaMatcher.RewardedAdStarted, MetaMatcher.InterstitialAdStarted);

        protected override void Execute(List<MetaEntity> entities)
        {
            _sounds.PauseMusic();
        }
    }

    public class EnableMusicAfterAdSystem : TriggeredSystem<MetaEntity>
    {
        [Inject] private readonly SoundsService _sounds;

        public EnableMusicAfterAdSystem(Contexts contexts) : base(contexts, contexts.meta)
        {
        }

        protected override IMatcher<MetaEntity> Trigger =>
            Matcher<MetaEntity>.AnyOf(MetaMatcher.RewardedAdWatched, MetaMatcher.InterstitialAdWatched, MetaMatcher.RewardedAdLoadFailed);

        protected override void Execute(List<MetaEntity> entities)
        {
            _sounds.ResumeMusic();
        }
    }
}
