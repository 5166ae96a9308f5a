/*
 * Work that spends a player's building capacity on one site through the village's MakeSite.
 */
namespace Work {
	public class Build : IWork {
		private Site.ASite site;
		
		public Build(Site.ASite site)
        {
			this.site = site;
		}
		
		public void Execute(Village village, Human player)
        {
			village.MakeSite(this.site, player.GetCapacity("building"));
		}
	}
}
