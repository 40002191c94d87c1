/*
 * At startup, marks the player as paying when the in-app config lists a non-consumable product
 * that the in-app service reports as bought.
 */
using System.Linq;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    // A bought non-consumable product (remove ads) makes the player a paying user.
    public class InitRemoveAdsSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;
        [Inject] private InAppService _inAppService;
        [Inject] private InAppConfig _inAppConfig;

        public InitRemoveAdsSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            // Consumable products never count, and when nothing matches, isPayingUser is left as
            // it was rather than set to false.
            if (_inAppConfig.products.Any(p => !p.isConsumable && _inAppService.IsBought(p.productId)))
            {
                _contexts.meta.isPayingUser = true;
            }
        }
    }
}
