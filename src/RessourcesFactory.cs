/*
 * Draws a random resource name from a 100-slot table filled by weight: 30 wood, 30 metal, 20 food
 * and 20 water.
 */
using System;

public class RessourcesFactory
{
    private string[] ressources;
    private Random random;

    public RessourcesFactory()
    {
        random = new Random();
        ressources = new string[100];
        uint index;
        for (index = 0; index <= 29; ++index)
        {
            ressources[index] = "wood";
        }
        for (index = 30; index <= 59; ++index)
        {
            ressources[index] = "metal";
        }
        for (index = 60; index <= 79; ++index)
        {
            ressources[index] = "food";
        }
        for (index = 80; index <= 99; ++index)
        {
            ressources[index] = "water";
        }
    }

    public string GetRandomRessource()
    {
        // Next excludes its upper bound, so each index from 0 to 99 is equally likely; for
        // example, index 45 yields metal.
        return ressources[random.Next(0, ressources.Length)];
    }
}
