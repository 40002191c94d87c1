/*
 * Named shortcuts mapping top, middle and bottom positions to centered TextAnchor values.
 */
using UnityEngine;

namespace Zalvevex.Common.GUI
{
	public static class ModalWindowPosition
	{
		public static TextAnchor Middle => TextAnchor.MiddleCenter;
		public static TextAnchor Top    => TextAnchor.UpperCenter;
		public static TextAnchor Bottom => TextAnchor.LowerCenter;
	}
}
