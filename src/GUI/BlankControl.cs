using UnityEngine.UI;
using UnityEngine;

namespace Zalvevex.GUI
{
	public class BlankControl : Graphic
	{
		public override bool Raycast (Vector2 sp, Camera eventCamera)
		{
			return base.Raycast(sp, eventCamera);
		}
		protected override void UpdateGeometry ()
		{
			// do nothing since we shouldn't render anything
		
		}

		public override void Rebuild (CanvasUpdate update)
		{
			// do nothing since we don't have or need geometry
		}
	}
}
