/*
 * A survivor with a job, named capacity levels, a carried resource list and an optional work
 * action. Work runs that action on the village and reports whether one was set, and Reset clears
 * it. The copy constructor clones a template's job and capacities but starts with no action and no
 * resources.
 */
using System.Collections.Generic;

public class Human : IResetable
{
    private string job;
    private SortedDictionary<string, uint> capacities;
    private Work.IWork action;
    private List<string> ressources;

    public Human(string job)
    {
        this.job = job;
        capacities = new SortedDictionary<string, uint>();
        capacities.Add("building", 1);
        capacities.Add("fight", 1);
        capacities.Add("carry", 5);
        capacities.Add("speed", 10);
        ressources = new List<string>();
    }

    public Human(Human model)
    {
        job = model.GetJob();
        capacities = new SortedDictionary<string, uint>();
        foreach (string capacityKey in model.GetCapacities().Keys)
        {
            capacities.Add(capacityKey, model.GetCapacities()[capacityKey]);
        }
        ressources = new List<string>();
    }

    public void SetCapacity(string name, uint level)
    {
        capacities[name] = level;
    }

    public void GiveAction(Work.IWork action)
    {
        this.action = action;
    }

    public void GiveRessource(string ressource)
    {
        // Extra resources are dropped: with the default carry of 5, a sixth call adds nothing.
        if (ressources.Count < GetCapacity("carry"))
        {
            ressources.Add(ressource);
        }
    }

    public List<string> TakeRessources()
    {
        // Hands back a copy and empties the load, so each resource is taken only once.
        var cloned_ressources = new List<string>(ressources);
        ressources.Clear();
        return cloned_ressources;
    }

    public bool Work(Village village)
    {
        bool hasAction = action != null;
        if (hasAction)
        {
            action.Execute(village, this);
        }
        return hasAction;
    }

    public string GetJob()
    {
        return job;
    }

    public uint GetCapacity(string name)
    {
        // An unknown name throws KeyNotFoundException.
        return capacities[name];
    }

    public SortedDictionary<string, uint> GetCapacities()
    {
        return capacities;
    }

    public void Reset()
    {
        action = null;
    }
}
