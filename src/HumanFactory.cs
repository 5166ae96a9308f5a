/*
 * Creates players by copying one of two templates picked with equal chance: a builder with
 * building 2, or a fighter with fight 2 and speed 15, with other capacities keeping Human's
 * defaults.
 */
using System;
using System.Collections.Generic;

public class HumanFactory
{
    private List<Human> models;
    private Random random;

    public HumanFactory()
    {
        models = new List<Human>();
        random = new Random();

        Human builder = new Human("builder");
        builder.SetCapacity("building", 2);

        Human fighter = new Human("fighter");
        fighter.SetCapacity("fight", 2);
        fighter.SetCapacity("speed", 15);

        models.Add(builder);
        models.Add(fighter);
    }

    public Human CreatePlayer()
    {
        return new Human(models[random.Next(0, models.Count)]);
    }
}
