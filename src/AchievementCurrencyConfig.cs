/*
 * Declares a currency asset type with no members of its own, created from the editor's asset menu.
 */
using UnityEngine;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Currencies/AchievementCurrency")]
    public class AchievementCurrencyConfig : Common.Currency
    {
    }
}
