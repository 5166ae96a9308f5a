/*
 * Adds a random fraction of the attack power to itself: 10 with a draw of 0.55 gives 15.
 */
using System;

public class ZombieGenerator
{
	private Random random;

	public ZombieGenerator()
    {
		this.random = new Random();
	}

	public uint IncreaseAttackPower(uint attackPower)
    {
		attackPower += ((uint) (attackPower * this.random.NextDouble()));
		return attackPower;
	}
}
