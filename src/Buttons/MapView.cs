/*
 * City-mode button that, unless the game is over, switches the toolbar to map mode, shows the map
 * and deactivates the village and the menu.
 */
using UnityEngine;

namespace Buttons
{
	public class MapView : Button
	{
        public GameObject menu;
        public GameObject troops;
        private GameObject village;

        public MapView() : base(true)
        {
        }

        void Start() 
        {
			troops.SetActive(false);
            // Cached here while the village is still active, since OnClick deactivates it and
            // FindObjectOfType skips inactive objects.
            village = FindObjectOfType<villageRender>().gameObject;
        }

		public override void OnClick()
		{            
			if (!Game.GetInstance().getOver()) {
				ActionsList list = GetComponentInParent<ActionsList>();
				list.MapMode();
				Game.GetInstance().AccessMap().Show();
                village.SetActive(false);
				menu.SetActive(false);
			}
		}
	}
}
