/*
 * Component with no members, so any role it has comes only from being attached to a GameObject.
 */
using UnityEngine;

namespace Zalvevex.Common.GUI
{
	public class ScrolledPanel : MonoBehaviour
	{
	}
}
