/*
 * Asset holding the modal window prefab and the two default button sprites that ModalWindow picks
 * between.
 */
using UnityEngine;

namespace Zalvevex.Common.GUI
{
	[CreateAssetMenu(menuName = "Config/Modal Config")]
	public class ModalConfig : ScriptableObject
	{
		public GameObject modalWindowPrefab;
		public Sprite buttonGreen;
		public Sprite buttonBlue;
		
	}
}
