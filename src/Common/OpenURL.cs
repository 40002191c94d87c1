/*
 * Static wrapper that passes a URL to Application.OpenURL.
 */
using UnityEngine;

namespace Zalvevex.Common
{
    public static class OpenURL
    {
        public static void Open(string url)
        {
            Application.OpenURL(url);
        }
    }
}
