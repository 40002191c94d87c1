/*
 * Confirmation dialog for choosing between local and cloud save data. Show sets the warning text
 * and remembers which side is shown, and the OK button passes that choice to the cloud save
 * service.
 */
using Zalvevex.Common.GUI;
using UnityEngine;
using UnityEngine.UI;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.GUI
{
	[RequireComponent(typeof(Window))]
	public class SyncConfirmationWindow : MonoBehaviour {

		[Inject] private readonly CloudSaveService _cloudSaveService;

		public LocalizeLabel messageText;
		public Button okButton;
		public Window waitWindow;

		private Window _window;
		private bool _showingIsLocal;

		[Inject] void Init () {
			_window = GetComponent<Window>();
			okButton.onClick.AddListener(OkClicked);
		}

		void OkClicked () {
			// Only the cloud choice opens the wait window before the sync is confirmed.
			if (!_showingIsLocal) {
				waitWindow.Open();
			}
			_cloudSaveService.ConfirmSync(_showingIsLocal);
		}
		
		public void Show (bool isLocal) {
			messageText.SetLocalizedText(isLocal ? "CloudSync_local_warning" : "CloudSync_cloud_warning");
			Canvas.ForceUpdateCanvases();
			
			_showingIsLocal = isLocal;
			
			_window.Open();
		}
	}
}
