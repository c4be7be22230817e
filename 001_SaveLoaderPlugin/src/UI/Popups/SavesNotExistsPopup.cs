/*
 * A message popup whose single button only destroys it.
 */
using UnityEngine;

namespace SaveLoaderPlugin.UI.Popups
{
	public class SavesNotExistsPopup : MonoBehaviour
	{
		public void OnClick()
		{
			Destroy(gameObject);
		}
	}
}
