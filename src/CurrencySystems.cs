/*
 * Keeps the count of rewarded ads watched in the unique AdsWatched component and in storage under
 * one shared key. The init system loads the count, and the triggered system adds one when a
 * RewardedAdWatched change arrives, then asks for a save.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class InitAdsWatchedSystem : IInitializeSystem
    {
        public const string AdsWatchedKey = "adsWatched";

        private readonly Contexts _contexts;
        [Inject] private readonly IStorageService _storage;

        public InitAdsWatchedSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            // A first run with no stored value starts at 0. This must run before the triggered
            // system reads adsWatched.
            _contexts.meta.ReplaceAdsWatched(_storage.GetInt(AdsWatchedKey, 0));
        }
    }

    public class AddAdWatchedCurrencySystem : TriggeredSystem<MetaEntity>
    {
        [Inject] private readonly IStorageService _storage;

        public AddAdWatchedCurrencySystem(Contexts contexts) : base(contexts, contexts.meta)
        {
        }

        protected override IMatcher<MetaEntity> Trigger => MetaMatcher.RewardedAdWatched;

        protected override void Execute(List<MetaEntity> entities)
        {
            // Adds one per Execute, not one per entity in the list.
            var count = _contexts.meta.adsWatched.value + 1;
            _contexts.meta.ReplaceAdsWatched(count);
            _storage.SetInt(InitAdsWatchedSystem.AdsWatchedKey, count);
            // Only the flag is set here. Writing the storage to disk is left to whatever handles
            // the save request.
            _contexts.meta.flagSaveRequest = true;
        }
    }
}
