/*
 * Inspector asset that lists the in-app products by id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Common
{
    [CreateAssetMenu(menuName = "Config/In App Config")]
    public class InAppConfig : ScriptableObject
    {
        public List<InAppDefinition> products = new List<InAppDefinition>();

        /// <summary>
        /// Returns the first product with this id, or null when none matches.
        /// </summary>
        public InAppDefinition Get(string productId)
        {
            return products.Find(p => p.productId == productId);
        }
    }
}
