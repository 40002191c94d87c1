/*
 * Makes UI images draw over other geometry by giving each one a copied material whose
 * unity_GUIZTestMode is set to a chosen depth comparison, either for one Image at Start or for
 * every Image and RawImage under an object at Awake.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace Zalvevex.Common
{
	[RequireComponent(typeof(UnityEngine.UI.Image))]
	class DrawImageOverEverything : MonoBehaviour
	{
		/// <summary>
		/// Always lets the depth test pass, so the image draws regardless of depth.
		/// </summary>
		public CompareFunction comparison = CompareFunction.Always;

		void Start()
		{
			GetComponent<Image>().SetOnTop(comparison);
		}

	}

	public static class WorldUiExtensions
	{
		public static void SetOnTop(this Image image, CompareFunction comparison)
		{
			image.material = GetModifiedMaterial(image.materialForRendering, comparison);
		}

		public static void SetOnTop(this RawImage image, CompareFunction comparison)
		{
			image.material = GetModifiedMaterial(image.materialForRendering, comparison);
		}

		private static Material GetModifiedMaterial(Material source, CompareFunction comparison)
		{
			// Copying the source leaves the shared material used by other graphics unchanged.
			var modifiedMaterial = new Material(source);
			modifiedMaterial.SetInt("unity_GUIZTestMode", (int)comparison);

			return modifiedMaterial;
		}
	}

	public class WorldUiOverEverythingRecursively : MonoBehaviour
	{
		public CompareFunction comparison = CompareFunction.Always;

		void Awake()
		{
			SetImagesOnTop();
		}

		private void SetImagesOnTop()
		{
			// Passing true includes inactive children.
			var images = GetComponentsInChildren<Image>(true);
			foreach (var image in images)
			{
				image.SetOnTop(comparison);
			}
			
			var rawImages = GetComponentsInChildren<RawImage>(true);
			foreach (var image in rawImages)
			{
				image.SetOnTop(comparison);
			}
		}
	}

}
