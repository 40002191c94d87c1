/*
 * HardwareButton subclass that adds no members of its own.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Zalvevex.Common
{
	public class ModalHardwareButton : HardwareButton
	{
	}
}
