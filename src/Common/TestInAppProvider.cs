namespace Zalvevex.Common
{
    // The billing stand-in: there is no store here, so nothing is ever bought and a purchase
    // never completes. Prices are the config's suggested ones.
    public class TestInAppProvider : IInAppProvider
    {
        private readonly InAppConfig _config;

        public TestInAppProvider(InAppConfig config)
        {
            _config = config;
        }

        public void BuyInApp(string product)
        {
        }

        public bool IsBought(string product)
        {
            return false;
        }

        public void RestorePurchases()
        {
        }

        public string GetPriceString(string product)
        {
            return "$" + GetPrice(product);
        }

        public float GetPrice(string product)
        {
            var definition = _config.Get(product);
            return definition != null ? definition.suggestedPrice : 0f;
        }

        public string GetPriceCode(string product)
        {
            return "USD";
        }
    }
}
