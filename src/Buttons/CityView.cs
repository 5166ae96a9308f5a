/*
 * Map-mode button that returns to the city: it switches the toolbar to city mode, hides the map,
 * reactivates the village found in Start and deactivates the troops object.
 */
using UnityEngine;

namespace Buttons
{
	public class CityView : Button
	{
        public GameObject troops;
        private GameObject village;

        public CityView() : base(false)
        {
        }

        void Start() 
        {
            village = FindObjectOfType<villageRender>().gameObject;
        }

		public override void OnClick()
		{

			ActionsList list = GetComponentInParent<ActionsList>();

			list.CityMode();
			Game.GetInstance().AccessMap().Hide();

            village.SetActive(true);
			troops.SetActive(false);
		}
	}
}
