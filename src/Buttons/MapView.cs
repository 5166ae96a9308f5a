using UnityEngine;

namespace Buttons
{
	public class MapView : Button
	{
        public GameObject menu;
        public GameObject troops;
        private GameObject villagee;

        /// <summary>
        /// Built with true, so it is visible only in the village.
        /// </summary>
        public MapView() : base(true)
        {
        }

        void Start() 
        {
			// The troops object starts hidden until the map has been left once through CityView.
			troops.SetActive(false);
            villagee = FindObjectOfType<villageRender>().gameObject;
        }

		public override void OnClick()
		{            
			// Once the game is over the map cannot be opened.
			if (!Game.GetInstance().getOver()) {
				ActionsList list = GetComponentInParent<ActionsList>();
				list.MapMode();
				Game.GetInstance().AccessMap().Show();
                villagee.SetActive(false);
				menu.SetActive(false);
			}
		}
	}
}
