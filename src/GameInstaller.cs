/*
 * Builds the dependency graph in one pass. It binds the shared Contexts and runs the static
 * installers, then binds logging and editor implementations of the game-center, cloud-file,
 * cloud-save and device-sync services. Next it makes the sounds component and the leaderboard and
 * achievement configs in code. Last, it creates five ScriptableObject installers, fills in their
 * config fields, injects this container into each and runs it.
 */
using System.Collections.Generic;
using UnityEngine;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.GUI;
using Zenject;

namespace Zalvevex
{
    // The start: binds the contexts and what no installer binds, and runs every installer, the
    // asset ones on assets made here with their data. Art is blank placeholders.
    public class GameInstaller : MonoInstaller
    {
        /// <summary>
        /// Assigned on the component in the Unity scene; it is bound as IApplicationEventService as
        /// it stands.
        /// </summary>
        public ApplicationEventService applicationEventService;

        public override void InstallBindings()
        {
            Container.BindInstance(Contexts.sharedInstance);
            GameStateInstaller.Install(Container);
            SaveInstaller.Install(Container);
            LoginInstaller.Install(Container);
            ScoreInstaller.Install(Container);
            ScrolledListInstaller.Install(Container);
            ComponentCacheInstaller.Install(Container);
            StorageInstaller.Install(Container);

            Container.BindInstance<IApplicationEventService>(applicationEventService);
            // AsSingle makes every request for the abstract service type receive one shared
            // instance of the named implementation.
            Container.Bind<GameCenterService>().To<LoggerGameCenterService>().AsSingle();
            Container.Bind<ICloudFileProvider>().To<EditorCloudFileProvider>().AsSingle();
            Container.Bind<CloudSaveService>().To<EditorCloudSaveService>().AsSingle();
            Container.Bind<ISyncDeviceUIService>().To<EditorSyncDeviceUIService>().AsSingle();

            var sounds = gameObject.AddComponent<SoundsService>();
            // Clip length is counted in samples: 44100 * 60 = 2,646,000 samples at 44,100 Hz is 60
            // seconds of mono audio, not streamed.
            sounds.menuMusic = AudioClip.Create("Menu", 44100 * 60, 1, 44100, false);
            sounds.gameplayMusic = AudioClip.Create("Gameplay", 44100 * 60, 1, 44100, false);
            // The component is added to this installer's own GameObject, so it lives as long as
            // that object does.
            Container.BindInstance(sounds);

            var leaderboards = ScriptableObject.CreateInstance<LeaderboardConfig>();
            var achievements = ScriptableObject.CreateInstance<AchievementConfig>();
            // Each id yields a matching pair, e.g. "highscore" gives leaderboard ids
            // "leaderboard_highscore" and achievement ids "achievement_highscore" on both Android
            // and iOS.
            foreach (var id in new[] { "highscore", "stage" })
            {
                leaderboards.leaderboards.Add(new LeaderboardConfig.Definition { id = id, androidId = "leaderboard_" + id, iosId = "leaderboard_" + id });
                achievements.achievements.Add(new AchievementConfig.Definition { id = id, androidId = "achievement_" + id, iosId = "achievement_" + id });
            }
            Container.BindInstance(leaderboards);
            Container.BindInstance(achievements);

            // Config fields are filled before the installer runs, because InstallBindings reads
            // them.
            var modal = ScriptableObject.CreateInstance<ModalInstaller>();
            modal.modalConfig = ScriptableObject.CreateInstance<ModalConfig>();
            modal.modalConfig.modalWindowPrefab = ModalWindowPrefab.Create();
            modal.modalConfig.buttonBlue = new Sprite { name = "ButtonBlue" };
            modal.modalConfig.buttonGreen = new Sprite { name = "ButtonGreen" };

            var inApp = ScriptableObject.CreateInstance<InAppInstaller>();
            inApp.config = ScriptableObject.CreateInstance<InAppConfig>();
            inApp.config.products.Add(new InAppDefinition { name = "Remove ads", productId = "remove_ads", suggestedPrice = 3 });
            // Coins is marked consumable, so it can be bought more than once; Remove ads does not
            // set the flag.
            inApp.config.products.Add(new InAppDefinition { name = "Coins", productId = "coins", suggestedPrice = 1, isConsumable = true });

            var localization = ScriptableObject.CreateInstance<LocalizationInstaller>();
            localization.defaultLanguage = LocalizationService.Language.English;
            localization.supportedLanguages = new List<LocalizationService.Language> { LocalizationService.Language.English, LocalizationService.Language.Polish };
            localization.localizationStorage = ScriptableObject.CreateInstance<LocalizationStorage>();
            // Each entry lists its texts in the same order as supportedLanguages: English first,
            // then Polish.
            localization.localizationStorage.entries = new List<LocalizationStorage.Entry>
            {
                new LocalizationStorage.Entry { key = "on", texts = new List<string> { "On", "Wł." } },
                new LocalizationStorage.Entry { key = "off", texts = new List<string> { "Off", "Wył." } },
                new LocalizationStorage.Entry { key = CommonLocalizationKeys.localSycnWarning, texts = new List<string> { "Keep the progress on this device?", "Zachować postęp z tego urządzenia?" } },
                new LocalizationStorage.Entry { key = CommonLocalizationKeys.cloudSycnWarning, texts = new List<string> { "Take the progress from the cloud?", "Pobrać postęp z chmury?" } },
            };

            var sprites = ScriptableObject.CreateInstance<SpriteDictionaryInstaller>();
            sprites.dictionary = ScriptableObject.CreateInstance<SpriteDictionary>();

            // All five installers go through the same two steps, including a CosmicRayInstaller
            // that receives no configured fields.
            foreach (var installer in new ScriptableObjectInstaller[] { modal, inApp, localization, sprites, ScriptableObject.CreateInstance<CosmicRayInstaller>() })
            {
                // Injecting first gives the installer this Container; without it, InstallBindings
                // would have no container to bind into.
                Container.Inject(installer);
                installer.InstallBindings();
            }
        }
    }
}
