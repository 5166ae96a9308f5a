using UnityEngine;
using System;
using System.Collections.Generic;

public class Expedition : IResetable, IComparable
{
	static int nextId;
	
	private List<Human> members;
	private Vector2 position;
	private Vector2 target;
	private uint toMove;

	private Dictionary<string,uint> ressources = new Dictionary<string,uint>();
	private int id;

	private bool reached;

	public Expedition(Vector2 target)
	{
		members = new List<Human>();
		position = Game.GetInstance().AccessMap().positionMaison;
		this.target =  target;
		reached = false;
		// Ids come from one counter shared by all expeditions, giving the creation order CompareTo
		// relies on.
		id = nextId;
		nextId++;
		GameObject.FindObjectOfType<ExpeditionTracer>().CreateExpedition(this); // Creation de l'expedition graphique
	}

	public void AddMember(Human member)
	{
		members.Add(member);
	}

	public void Move(Vector2 movement)
	{
		position = position + movement;
	}

	public Vector2 GetPosition()
	{
		return position;
	}

	public List<Human> GetMembers()
	{
		return members;
	}

	public uint GetStrength()
	{
		uint strength = 0;
		foreach(Human member in members)
		{
			strength = strength + member.GetCapacity("fight");
		}
		return strength;
	}

	public uint GetSpeed()
	{
		// The result is the slowest member's speed, so speeds 5 and 3 give 3. With no members it
		// stays 42.
		uint speed = 42; // On assume que personne peut avoir une vitesse plus grande que 42, theoriquement vous pouvez le changer si 42 ne sufit pas
		foreach(Human member in members)
		{
			if(speed > member.GetCapacity("speed"))
			{
				speed  = member.GetCapacity("speed");
			}
		}
		return speed;
	}

	private void MoveTo(Vector2 target)
	{
		// Casting to uint drops fractions, so a gap under 1 on both axes counts as arrived.
		uint dx = (uint)Math.Abs(target.x - position.x);		
		uint dy = (uint)Math.Abs(target.y - position.y);
		if (dx == 0 && dy == 0)
		{
			// On arrival the same call starts the trip home, so toMove is decremented twice, down to
			// zero at most. Back at the house, an expedition sent to the house itself stops there.
			if (reached)
			{
				return;
			}
			reached = true;
			Avance();
		}
		else if (dx > dy)
		{
			Move(target.x > position.x ? new Vector2(1, 0) : new Vector2(-1, 0));
		}
		else
		{
			Move(target.y > position.y ? new Vector2(0, 1) : new Vector2(0, -1));
		}
	}

	public void Avance()
	{
		Debug.Log(target);
		if (!reached)
		{
			MoveTo(target);	
		}
		else
		{
			MoveTo(Game.GetInstance().AccessMap().positionMaison);
		}
		if (toMove > 0)
		{
			toMove -= 1;
		}
		
	}

	public uint HaveToMove()
	{
		return toMove;
	}

	public int CompareTo(object obj)
	{
		Expedition exp = obj as Expedition;
		return this.id - exp.id;
	}

	public void Reset() 
	{
		this.toMove = GetSpeed();
	}

	public void addRessource(string str, uint val)
	{
		if (!ressources.ContainsKey(str))
		{
			ressources.Add(str,0);
		}
		ressources[str] += val;
	}
	public Dictionary<string, uint> TakeRessources()
	{
		return ressources;
	}
}
