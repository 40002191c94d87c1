/*
 * Extension methods for searching a transform hierarchy by name, toggling a transform's siblings
 * and building a slash-separated path from the scene root.
 */
using UnityEngine;

namespace Zalvevex.Common
{
    public static class TransformExtensions
    {
        public static Transform FindRecursive(this Transform transform, string name)
        {
            // Find checks only direct children or a slash path, so deeper levels are searched
            // depth first, returning the first match in child order.
            var result = transform.Find(name);

            if (result == null)
            {
                foreach (Transform child in transform)
                {
                    result = child.FindRecursive(name);
                    if (result != null)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        public static void SiblingsSetAcitve(this Transform transform, bool isActive)
        {
            foreach (Transform sibling in transform.parent)
            {
                if (sibling == transform) continue;
                sibling.gameObject.SetActive(isActive);
            }
        }

        public static string GetScenePath(this Transform current) {
            // A root object yields "/Name", and a child B of root A yields "/A/B".
            if(current.parent == null)
                return "/" + current.name;
            return current.parent.GetScenePath() + "/" + current.name;
        }
    }
}
