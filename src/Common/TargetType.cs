/*
 * Three target kinds. One is 0, so an unset field of this type reads as One.
 */
namespace Zalvevex.Common
{
    public enum TargetType
    {
        One,
        Many,
        CreateAssets,
    }
}
