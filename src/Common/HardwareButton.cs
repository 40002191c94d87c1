using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.Common
{
    // While enabled, the device's back key clicks the Button beside it.
    [RequireComponent(typeof(Button))]
    public class HardwareButton : MonoBehaviour
    {
        private void Update()
        {
            var button = GetComponent<Button>();
            if (Input.GetKeyDown(KeyCode.Escape) && button.interactable)
            {
                button.onClick.Invoke();
            }
        }
    }
}
