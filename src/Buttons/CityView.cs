using UnityEngine;

namespace Buttons
{
	public class CityView : Button
	{
        public GameObject troops;
        private GameObject villagee;

        /// <summary>
        /// Built with false, so it is visible only in map mode, where it leads back to the village.
        /// </summary>
        public CityView() : base(false)
        {
        }

        void Start() 
        {
            villagee = FindObjectOfType<villageRender>().gameObject;
        }

		public override void OnClick()
		{

			ActionsList list = GetComponentInParent<ActionsList>();

			// Switch the buttons first, then hide the map and bring the village back.
			list.CityMode();
			Game.GetInstance().AccessMap().Hide();

            villagee.SetActive(true);
			troops.SetActive(false);
		}
	}
}
