using System;
using System.Collections.Generic;

/// <summary>
/// The village holds its survivors, defence and field of view, and takes resources and sites from
/// Workshop.
/// </summary>
public class Village : Workshop, IResetable
{

	private const uint PLAYERS_NUMBERS = 20;
	private const uint DEFENCE_START = 20;
	private List<Human> players;
	private HumanFactory playerFactory;
	private uint defence;
	private uint temporaryDefence;
	private uint fieldOfView;

	public Village() : base()
    {
		this.playerFactory = new HumanFactory();
        this.defence = DEFENCE_START;
        this.fieldOfView = 0;

        this.players = new List<Human>();
		// Always starts with 20 survivors.
		for (uint time = 0; time < PLAYERS_NUMBERS ; time++)
        {
			this.players.Add(this.playerFactory.CreatePlayer());
		}
		// Clears temporary defence and each survivor's state before the first turn.
		this.Reset();
	}

	public void AddToDefence(uint defence)
    {
		this.defence += defence;
	}

	public void AddToTemporaryDefence(uint defence)
    {
		this.temporaryDefence += defence;
	}

	public void ExtendFieldOfView(uint view)
    {
		this.fieldOfView += view;
	}

	/// <summary>
	/// Charges the cost only while the site is still intact, then adds the work. This order
	/// matters: adding work first would clear the intact flag, and the cost would never be charged.
	/// The effect applies once, when the points reach zero; a finished site takes no more work.
	/// </summary>
	public void MakeSite(Site.ASite site, uint points)
    {
		if(site.IsFinished())
        {
			return;
		}
		this.MakeSite(site);
		site.AvanceBuild(points);
		if(site.IsFinished())
        {
			site.Build(this);
		}
	}
	
	/// <summary>
	/// Adds everything the expedition carried back, then removes it from the tracer in the scene.
	/// </summary>
	public void ExpeditionReturn(Expedition expedition)
    {
		Dictionary<string, uint> ressources = expedition.TakeRessources();
		foreach (String name in ressources.Keys) {
			this.AddRessource(name, ressources[name]);
		}
		UnityEngine.Object.FindObjectOfType<ExpeditionTracer>().DestroyExpedition(expedition);
	}

	public uint GetPlayersByJobs(String name)
    {
        uint players = 0;

		foreach (Human player in this.players) {
			if(player.GetJob() == name)
            {
				players++;
			}
		}
		return players;
	}

	public List<Human> GetPlayers()
    {
		return this.players;
	}

	/// <summary>
	/// Lasting defence from walls plus defence from this turn's defenders, which Reset clears.
	/// </summary>
	public uint GetDefence()
    {
		return this.defence + this.temporaryDefence;
	}

	public void Reset()
    {
		this.temporaryDefence = 0;
		foreach (Human player in this.players) {
			player.Reset();
		}
	}
}
