/*
 * Button that records, in a flag shared by every instance and read or reset through the static
 * accessors, that it was clicked.
 */
using UnityEngine;

namespace Buttons
{
	public class popup : Button
	{

		private static bool hasCliked = false;

        public popup() : base(false)
        {
        }

		public static bool gethasCliked()
		{
			return hasCliked;
		}
		
		public static void sethasCliked(bool A)
		{
	        hasCliked = A;
		}
		
		void Start() {

		}

		// Update is called once per frame
		void Update()
		{

		}

		public override void OnClick()
		{
			// Clicks made while the game is over leave the flag unchanged.
			if (!Game.GetInstance().getOver())
			{
				hasCliked = true;
			}
		}
	}
}
