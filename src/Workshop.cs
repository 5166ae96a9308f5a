/*
 * Keeps the village's resource stocks and its fixed set of five sites. CanMake checks whether a
 * site may be started, MakeSite charges a site's costs, and GetSiteByName resolves the parent
 * names that sites refer to.
 */
using System;
using System.Collections.Generic;

public class Workshop
{

	private SortedDictionary<String, uint> ressources;
	private List<Site.ASite> sites;

	public Workshop() : base() {
		this.ressources = new SortedDictionary<String, uint>();
		this.ressources.Add("wood", 10);
		this.ressources.Add("metal", 10);
		this.ressources.Add("food", 120);
		this.ressources.Add("water", 100);

		this.sites = new List<Site.ASite>();
		this.sites.Add(new Site.Derrick());
		this.sites.Add(new Site.Drill());
		this.sites.Add(new Site.Pump());
		this.sites.Add(new Site.Wall());
		this.sites.Add(new Site.WatchTower());
	}
	
	public void MakeSite(Site.ASite site)
    {
		if(site.IsIntact())
        {
			// The keys are copied first so the loop does not enumerate the dictionary it is
			// changing.
			foreach(String name in new List<String>(this.ressources.Keys)) {
				this.ressources[name] -= site.GetRequire(name);
			}
		}
	}
	
	public String CanMake(Site.ASite site)
    {
		String message = null;
		if(site.IsFinished()) {
			return "You already did it !";
		}
		// A site with work already started has been paid for, so no checks apply and null lets
		// work continue.
		if(!site.IsIntact()) {
			return null;
		}
		if(site.GetParent() != null && !this.GetSiteByName(site.GetParent()).IsFinished()) {
			// Appending to null yields the text alone, so message stays null unless something is
			// missing.
			message += "You need to finish " + site.GetParent() + " first.\n";
		} else {
			foreach (String name in this.ressources.Keys) {
				if(this.ressources[name] < site.GetRequire(name))
					message += "Need more " + name + "\n";
			}
		}
		return message;
	}
	
	public void AddRessource(String name, uint amount)
    {
		this.ressources[name] += amount;
	}
	
	public uint GetRessource(String name)
    {
		return this.ressources[name];
	}

	public Site.ASite GetSiteByName(String name)
    {
        Site.ASite site = null;
        foreach (Site.ASite item in this.sites) {
			if(item.GetName() == name)
				site = item;
		}
		return site;
	}
}
