/*
 * Clicking the required Button opens the assigned Window; the listener is registered when Zenject
 * injects this component.
 */
using System;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(Button))]
    public class OpenWindowButton : MonoBehaviour
    {
        public Window _window;

        [Inject]
        void Init()
        {
            // Without a Window reference, injection throws and names this object's hierarchy path.
            if (_window == null)
                throw new Exception($"OpenWindowButton - Missing Window Reference! Hierarchy: {this.transform.GetScenePath()}");
            
            GetComponent<Button>().onClick.AddListener(_window.Open);
        }
    }
}
