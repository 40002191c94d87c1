/*
 * On Awake, hands its own GameObject to ModalService as the modal window's parent.
 */
using Zalvevex.Common.GUI;
using UnityEngine;
using Zenject;

public class ModalWindowRoot : MonoBehaviour
{
	[Inject] readonly ModalService _modalService;

	void Awake()
	{
		_modalService.SetRoot(gameObject);
	}
}
