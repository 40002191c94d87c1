/*
 * Builds the modal window hierarchy in code and wires each child into a field of ModalWindow. The
 * root holds a Background button, then a Panel with the header, icon, an image row (image, raw
 * image, right text), the bottom text, a Buttons container and a Close button. One button template
 * is placed beside the root under the same holder and not inside the window. Create returns the
 * root, which stays inactive in the hierarchy as long as the holder does.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.Common.GUI
{
    // The modal window prefab, built in code with the children and components ModalWindow looks
    // up. Prefabs sit under an inactive holder, so they never wake themselves.
    public static class ModalWindowPrefab
    {
        public static GameObject Create()
        {
            var prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            var root = Child("ModalWindow", prefabs.transform, typeof(CanvasGroup));
            var window = root.AddComponent<ModalWindow>();
            // The full-window background is a Button assigned to bgButton.
            window.bgButton = Child("Background", root.transform, typeof(Image), typeof(Button)).GetComponent<Button>();
            var panel = Child("Panel", root.transform).transform;
            window.headerText = Child("Header", panel, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
            window.icon = Child("Icon", panel, typeof(Image)).GetComponent<Image>();
            // The image, raw image and right text are children of this horizontal group, so they
            // are laid out in one row.
            window.imageLayout = Child("ImageLayout", panel, typeof(HorizontalLayoutGroup));
            window.image = Child("Image", window.imageLayout.transform, typeof(Image));
            window.rawImage = Child("RawImage", window.imageLayout.transform, typeof(RawImage));
            window.textRight = Child("TextRight", window.imageLayout.transform, typeof(TextMeshProUGUI));
            window.textBottom = Child("TextBottom", panel, typeof(TextMeshProUGUI));
            window.buttonsPanel = Child("Buttons", panel);
            window.closeButton = Button("Close", panel).AddComponent<CanvasGroup>();
            // The button template sits under the holder, not under the window, so copies made from
            // it can be placed in buttonsPanel.
            window.buttonPrefab = Button("Button", prefabs.transform);
            Child("Text", window.buttonPrefab.transform, typeof(TextMeshProUGUI));
            return root;
        }

        private static GameObject Button(string name, Transform parent)
        {
            // Every button gets an Image, a Button, a ModalHardwareButton and an Image child. The
            // template and Close button differ only in their parent and their extra children.
            var button = Child(name, parent, typeof(Image), typeof(Button), typeof(ModalHardwareButton));
            Child("Image", button.transform, typeof(Image));
            return button;
        }

        private static GameObject Child(string name, Transform parent, params Type[] components)
        {
            var child = new GameObject(name, components);
            // Passing false for worldPositionStays keeps the new child's default local transform
            // under its parent.
            child.transform.SetParent(parent, false);
            return child;
        }
    }
}
