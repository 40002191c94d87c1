/*
 * Drives a single ModalWindow as a stack of requested ModalWindowParams. ShowModal pushes an entry
 * and displays it. Each time the window raises Closed, the top entry is popped and the one beneath
 * it is reopened. SetRoot must run before any show or close call, because it creates and injects
 * the window from the config prefab.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Zalvevex.Common.GUI
{
	public class ModalService : IModalService
	{
		[Inject] public readonly ModalConfig modalConfig;
		[Inject] readonly DiContainer _diContainer;
		
		GameObject  _modalWindowGameObject;
		ModalWindow _modalWindow;

		List<ModalWindowParams> _modalWindowParams = new List<ModalWindowParams>();
		
		public ModalService(Contexts context)
		{
			// The subscription is to a static event, so closes of any ModalWindow instance reach
			// this handler.
			ModalWindow.Closed.Add(ModalWindowClosed);
		}

		/// <summary>
		/// Pops the closed entry, then reopens the next one down. With two modals shown, closing
		/// the second reopens the first.
		/// </summary>
		void ModalWindowClosed()
		{
			if (_modalWindowParams.Count > 0)
			{
				_modalWindowParams.RemoveAt(_modalWindowParams.Count - 1);
			}
			
			if (_modalWindowParams.Count > 0)
			{
				_modalWindow.Open(_modalWindowParams[_modalWindowParams.Count - 1]);
			}
		}

		public void SetRoot(GameObject rootObject)
		{
			_modalWindow = Object.Instantiate(modalConfig.modalWindowPrefab, rootObject.transform).GetComponent<ModalWindow>();
			_diContainer.InjectGameObject(_modalWindow.gameObject);
			// This first Close also raises Closed; the stack is still empty, so the handler does
			// nothing.
			_modalWindow.Close();
		}

		public void ShowModal(string header, string content)
		{
			ShowModal(new ModalWindowParams().SetHeader(header).SetContent(content));
		}

		public void ShowModal(ModalWindowParams modalWindowParams)
		{
			_modalWindowParams.Add(modalWindowParams);
			_modalWindow.Open(modalWindowParams);
		}

		public void CloseAllModals()
		{
			// The stack is cleared before closing so that the Closed handler finds nothing to pop
			// or reopen.
			_modalWindowParams.Clear();
			_modalWindow.Close();
		}
		
		public void CloseLastModal()
		{
			if (_modalWindow != null)
			{
				_modalWindow.Close();
			}
		}
	}
}
