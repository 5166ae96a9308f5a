/*
 * Map-mode button whose click opens the troop menu; activemenu toggles the menu from its own flag,
 * which OnClick leaves unchanged.
 */
using UnityEngine;

namespace Buttons
{
	public class Expeditions : Button
	{
        public GameObject menuTroop;
        
        private bool activer = false;

        public Expeditions() : base(false)
        {
        }

        public override void OnClick()
        {
            menuTroop.SetActive(true);
        }

		public void activemenu() 
		{
			activer = !activer;
			menuTroop.SetActive (activer);		
		}
	}
}
