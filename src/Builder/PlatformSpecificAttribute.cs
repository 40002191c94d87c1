/*
 * Inspector attribute that ties the field it marks to one RuntimePlatform.
 */
using UnityEngine;

namespace Zalvevex.Builder
{
    public class PlatformSpecificAttribute : PropertyAttribute
    {
        public RuntimePlatform platform;
    }
}
