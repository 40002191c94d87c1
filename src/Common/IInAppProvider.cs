/*
 * Contract for buying, checking and restoring products by string id, and for reading each price as
 * display text, as a number and as a code.
 */
namespace Zalvevex.Common
{
    public interface IInAppProvider
    {
        void BuyInApp(string product);

        bool IsBought(string product);

        void RestorePurchases();

        string GetPriceString(string product);

        float GetPrice(string product);

        string GetPriceCode(string product);
    }
}
