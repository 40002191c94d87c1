/*
 * Registers the in-app purchase configuration, a test purchase provider and the purchase service
 * with the Zenject container, and defines serializable product entries plus a property attribute
 * that carries a label.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.Common
{
    [CreateAssetMenu(menuName = "Config/In App Installer")]
    public class InAppInstaller : ScriptableObjectInstaller
    {
        public InAppConfig config;

        public override void InstallBindings()
        {
            Container.BindInstance<InAppConfig>(config);
            // NonLazy builds the test provider when the container starts, not on first injection,
            // and every IInAppProvider request then gets that one instance.
            Container.Bind<IInAppProvider>().To<TestInAppProvider>().AsSingle().NonLazy();
            // Created once, when it is first resolved.
            Container.Bind<InAppService>().AsSingle();
        }
    }

    [System.Serializable]
    public class InAppDefinition
    {
        [Tooltip("User friendly name - for inspectors")]
        public string name;
        [Tooltip("Editor only helper")]
        public int suggestedPrice;
        [Tooltip("Product id for this InApp purchase")]
        public string productId;
        [Tooltip("Consumable products can be purchased many times (coin sacks); Non-consumables are bought once (remove ads)")]
        public bool isConsumable;
    }

    public class InAppIdAttribute : PropertyAttribute
    {
        public string label;
    }
}
