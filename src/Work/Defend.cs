/*
 * Work that adds a player's fight capacity to the village's temporary defence.
 */
namespace Work {
	public class Defend : IWork {
		public Defend()
        {

		}
		
		public void Execute(Village village, Human player)
        {
			village.AddToTemporaryDefence(player.GetCapacity("fight"));
		}
	}
}
