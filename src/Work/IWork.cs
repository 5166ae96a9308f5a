/*
 * Contract for a task a player carries out for a village.
 */
namespace Work {
	public interface IWork {
		void Execute(Village village, Human player);
	}
}
