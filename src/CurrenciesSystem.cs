/// <summary>
/// Runs three ads-watched systems in the order added, ending with the event dispatch.
/// </summary>
public class CurrenciesSystem : Zalvevex.InjectableFeature
{
    public CurrenciesSystem(Contexts contexts)
    {
        Add(new Zalvevex.InitAdsWatchedSystem(contexts));
        Add(new Zalvevex.AddAdWatchedCurrencySystem(contexts));
        Add(new AdsWatchedEventSystem(contexts)); 
    }
}
