/*
 * Loads the current skin from storage at startup, with "default" as the fallback passed. When
 * skins are unlocked, it adds each new one to the stored unlocked list and makes it current, both
 * in the meta context and in storage.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class InitSkinSystem : IInitializeSystem
    {
        public const string SkinKey = "skin";

        private readonly Contexts _contexts;
        [Inject] private readonly IStorageService _storage;

        public InitSkinSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            _contexts.meta.ReplaceSkin(_storage.GetString(SkinKey, "default"));
        }
    }

    // An unlocked skin joins the stored unlocked skins and becomes the current one.
    public class UpdateSkinWidgetsOnSkinUnlock : TriggeredSystem<MetaEntity>
    {
        private const string UnlockedSkinsKey = "unlockedSkins";

        [Inject] private readonly IStorageService _storage;

        public UpdateSkinWidgetsOnSkinUnlock(Contexts contexts) : base(contexts, contexts.meta)
        {
        }

        protected override IMatcher<MetaEntity> Trigger => MetaMatcher.NewSkinUnlocked;

        protected override void Execute(List<MetaEntity> entities)
        {
            // A missing list starts empty, and the list is read once and written once per batch.
            var unlocked = _storage.GetStringList(UnlockedSkinsKey) ?? new List<string>();
            foreach (var entity in entities)
            {
                var skin = entity.newSkinUnlocked.value;
                // Duplicates are not added again, but an already unlocked skin still becomes the
                // current one.
                if (!unlocked.Contains(skin))
                {
                    unlocked.Add(skin);
                }
                // With several unlocks in one frame, each is applied in turn, so the last entity's
                // skin ends up as the current one.
                _contexts.meta.ReplaceSkin(skin);
                _storage.SetString(InitSkinSystem.SkinKey, skin);
            }
            _storage.SetStringList(UnlockedSkinsKey, unlocked);
            _contexts.meta.flagSaveRequest = true;
        }
    }
}
