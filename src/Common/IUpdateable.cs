/*
 * Contract for objects given one argument-free callback on each update.
 */
namespace Zalvevex.Common
{
    public interface IUpdateable
    {
        void UpdateCallback();
    }
}
