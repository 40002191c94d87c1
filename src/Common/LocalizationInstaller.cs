/*
 * Binds this asset's localization settings into the Zenject container: the supported language
 * list, the default language, a single LocalizationService and the assigned storage.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Zalvevex.Common
{
    [CreateAssetMenu(menuName = "Config/Localization Installer")]
    public class LocalizationInstaller : ScriptableObjectInstaller
    {
        public LocalizationService.Language defaultLanguage;
        public List<LocalizationService.Language> supportedLanguages;
        public LocalizationService localizationService;
        public LocalizationStorage localizationStorage;

        public override void InstallBindings()
        {
            // Anything that asks for this list type receives this same list object from the asset.
            Container.BindInstance<List<LocalizationService.Language>>(supportedLanguages);
            Container.BindInstance<LocalizationService.Language>(defaultLanguage);

            Container.Bind<LocalizationService>().AsSingle();
            Container.BindInstance<LocalizationStorage>(localizationStorage);
        }
    }
}
