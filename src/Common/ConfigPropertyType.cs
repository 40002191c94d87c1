/*
 * Names the ways a config property is laid out or turned into objects and assets.
 */
namespace Zalvevex.Common
{
    public enum ConfigPropertyType
    {
        VerticalList,
        HorizontalList,
        VerticalProperty,
        HorizontalProperty,
        HorizontalPropertyToAsset,
        CreateObjectsListFromHorizontalList,
        CreateAssetsFromHorizontalList
    }
}
