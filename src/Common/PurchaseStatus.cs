/*
 * Two purchase outcomes. With no explicit values, Completed is 0 and is the default.
 */
namespace Zalvevex.Common
{
    public enum PurchaseStatus
    {
        Completed,
        Cancelled,
    }
}
