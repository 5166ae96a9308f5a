/*
 * City-mode button whose click opens the site menu.
 */
using UnityEngine;

namespace Buttons
{
	public class Sites : Button
	{
		public GameObject menu;

		public Sites() : base(true)
		{
		}

		public override void OnClick()
		{
			menu.SetActive(true);
		}
	}
}
