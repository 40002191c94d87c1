/*
 * Keeps a TextMeshPro label showing the ads-watched count. On injection it creates a meta entity
 * that listens for ads-watched events and shows any value already present. It then rewrites the
 * label on each event and destroys that listener entity when the component is destroyed.
 */
using TMPro;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class AdCurrencyLabelView : MonoBehaviour, IAdsWatchedListener
    {
        TextMeshProUGUI _label;
        MetaEntity _listener;
        
        [Inject]
        void Init(Contexts contexts)
        {
            _label = GetComponent<TextMeshProUGUI>();

            // The listener lives on its own entity, so destroying it in OnDestroy stops further
            // callbacks to this view.
            _listener = contexts.meta.CreateEntity();
            _listener.AddAdsWatchedListener(this);

            // Without this check the label stays at its scene text until the first event arrives.
            if (contexts.meta.hasAdsWatched)
            {
                UpdateLabel(contexts.meta.adsWatched.value);
            }
        }
        
        public void OnAdsWatched(MetaEntity entity, int value)
        {
            UpdateLabel(value);
        }

        void UpdateLabel(int value)
        {
            _label.SetText(value.ToString());
        }

        void OnDestroy()
        {
            _listener.Destroy();
        }
    }
}
