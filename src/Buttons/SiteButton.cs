/*
 * Build buttons shown in city mode: each subclass only passes a site name, and the constructor
 * resolves that name through the village. A click either calls MakeSite with the site's own
 * duration or reports why it cannot, and it always opens the message panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Buttons
{
	public class SiteButton : global::Button
	{
		private Site.ASite site;
        public GameObject pannel;
        public Text texte;
	
	    public SiteButton(string site) : base(true)
	    {
            this.site = Game.GetInstance().AccessVillage().GetSiteByName(site);
	    }

		public override void OnClick()
		{
			string reason;
			// CanMake returns null when building is allowed; any other value is the refusal text
			// shown in the panel.
			if ((reason = Game.GetInstance().AccessVillage().CanMake(site)) == null)
            {
                // On construit le site.
                Game.GetInstance().AccessVillage().MakeSite(this.site, this.site.GetDuration());
                this.texte.text = "You successfully created a " + this.site.GetName() + " !";
                // Refreshes the on-screen counters after the build has been applied.
                FindObjectOfType<DataDisplayer>().UpdateData();
            }
			else 
			{
                this.texte.text = reason;
			}
            this.pannel.SetActive(true);
		}
	}

    public class buildTower : SiteButton
    {
        public buildTower() : base("watch tower")
        {

        }
    }

    public class buildPump : SiteButton
    {
        public buildPump() : base("pump")
        {

        }
    }
    public class buildWall : SiteButton
    {
        public buildWall()
            : base("wall")
        {

        }
    }
    public class buildDerrick : SiteButton
    {
        public buildDerrick()
            : base("derrick")
        {

        }
    }
    public class buildDrill : SiteButton
    {
        public buildDrill()
            : base("drill")
        {

        }
    }
}
