/*
 * Models buildable sites, each with remaining work points, resource costs and an optional parent
 * site that must finish first. Work lowers the remaining points, and once they reach zero Build
 * hands the village to the subclass's OnBuild effect, which adds defence, water or field of view.
 */
using System;
using System.Collections.Generic;

namespace Site {
	public abstract class ASite {
		private String name;
		private String parent;
		private SortedDictionary<String, uint> requires;
		private uint points;
		/// <summary>
		/// Stays true until the first AvanceBuild call, even one with zero points, and Workshop
		/// charges costs only while it is true.
		/// </summary>
		private bool intact;

		public ASite(String name, uint points)
        {
			this.name = name;
			this.parent = null;
			this.requires = new SortedDictionary<String, uint>();
			this.points = points;
			this.intact = true;
		}
		
		public void AvanceBuild(uint points)
        {
			// Work is clamped to what remains so the unsigned total stops at zero: 30 remaining
			// with 50 applied gives 0.
			if(points > this.points)
            {
				points = this.points;
			}
			this.points -= points;
			this.intact = false;
		}

		public void Build(Village village)
        {
			OnBuild(village);
		}
		public abstract void OnBuild(Village village);
		
		protected void AddRequire(String name, uint amount)
        {
			// SortedDictionary.Add throws on a duplicate resource name.
			this.requires.Add(name, amount);
		}
		
		protected void SetParent(String parent)
        {
			this.parent = parent;
		}
		
		public String GetName()
        {
			return this.name;
		}
		
		public String GetParent()
        {
			return this.parent;
		}
		
		public uint GetRequire(String name)
        {
			// Resources the site does not list cost zero, so callers can query every stock name.
			if(!this.requires.ContainsKey(name))
            {
				return 0;
			}
			return this.requires[name];
		}
		
		/// <summary>
		/// Returns the work points still remaining, not the starting total.
		/// </summary>
		public uint GetDuration()
        {
			return this.points;
		}
		
		public bool IsIntact()
        {
			return this.intact;
		}

		public bool IsFinished()
        {
			return this.points == 0;
		}
	}

	public class DefenceSite : ASite {
		private uint defence;
		
		public DefenceSite(String name, uint points, uint defence) : base (name, points)
        {
			this.defence = defence;
		}
		
		public override void OnBuild(Village village)
        {
			village.AddToDefence(this.defence);
		}
	}

	/// <summary>
	/// CanMake refuses it until the pump is finished; 150 work points yield 120 water.
	/// </summary>
	public class Derrick : WaterSite {		
		public Derrick() : base("derrick", 150, 120)
        {
			SetParent("pump");
			AddRequire("wood", 10);
			AddRequire("metal", 30);
        }
	}

	public class Drill : WaterSite {
		public Drill() : base("drill", 40, 40)
        {
			SetParent("pump");
			AddRequire("metal", 15);
		}
	}

	public class Pump : WaterSite {
		public Pump() : base("pump", 20, 20)
        {
			AddRequire("metal", 10);
		}
	}

	public class Wall : DefenceSite {		
		public Wall() : base ("wall", 30, 20)
        {
			AddRequire("wood", 10);
			AddRequire("metal", 10);
		}
	}

	public class WatchTower : ASite {	
		public WatchTower() : base("watch tower", 10)
        {
			AddRequire("wood", 8);
			AddRequire("metal", 5);
		}

		public override void OnBuild(Village village)
        {
			village.ExtendFieldOfView(4);
		}
	}

	public class WaterSite : ASite {
		private uint water;
		
		public WaterSite (String name, uint points, uint water) : base (name, points)
        {
			this.water = water;
		}
		
		public override void OnBuild(Village village)
        {
			village.AddRessource("water", this.water);
		}
	}
}
