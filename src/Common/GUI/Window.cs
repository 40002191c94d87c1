/*
 * Shows and hides a window by setting its GameObject active or inactive.
 */
using UnityEngine;

namespace Zalvevex.Common.GUI
{
    public class Window : MonoBehaviour
    {
        public void Open()
        {
            gameObject.SetActive(true);
        }

        public void Close()
        {
            gameObject.SetActive(false);
        }
    }
}
