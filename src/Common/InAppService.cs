/*
 * Runs a purchase through the billing provider and records its progress as flags in the meta
 * context.
 */
namespace Zalvevex.Common
{
    public class InAppService
    {
        private readonly IInAppProvider _provider;
        private readonly InAppConfig _config;
        private readonly Contexts _contexts;

        public InAppService(IInAppProvider provider, InAppConfig config, Contexts contexts)
        {
            _provider = provider;
            _config = config;
            _contexts = contexts;
        }

        /// <summary>
        /// The product must be listed in the config, since its definition is read to check
        /// isConsumable.
        /// </summary>
        public void Buy(string productId)
        {
            _contexts.meta.isInAppPurchaseStarted = true;
            _provider.BuyInApp(productId);

            // Checked right after BuyInApp, so only a provider that completes the purchase
            // synchronously marks it completed here. TestInAppProvider never does, so only the
            // started flag is set.
            if (_provider.IsBought(productId))
            {
                _contexts.meta.isInAppPurchaseCompleted = true;

                // Only a non-consumable purchase marks the user as paying.
                if (!_config.Get(productId).isConsumable)
                {
                    _contexts.meta.isPayingUser = true;
                }
            }
        }

        public bool IsBought(string productId)
        {
            return _provider.IsBought(productId);
        }
    }
}
