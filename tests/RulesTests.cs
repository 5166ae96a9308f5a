/*
 * Checks the workshop, site, village and survivor rules on plain objects, without any scene. A
 * workshop or village starts with 10 wood, 10 metal, 100 water and 120 food, and 20 defence.
 * CanMake returns null when work may go on, and otherwise a reason, one line per lacking resource.
 * MakeSite charges a site's cost only on its first call; later calls and work add progress, and a
 * finished site changes the village's defence or water.
 */
using Xunit;

/// <summary>
/// The rules that need no scene: the workshop's answers and costs, the sites' effects, the
/// village's defence, the survivors and their work.
/// </summary>
public class RulesTests
{
    [Fact]
    public void CanMakeAnswersWhyASiteCannotBeWorkedOn()
    {
        Workshop workshop = new Workshop();
        Site.ASite wall = workshop.GetSiteByName("wall");

        // The wall's cost, 10 wood and 10 metal, is exactly the starting stock.
        Assert.Null(workshop.CanMake(wall));
        Assert.Equal("You need to finish pump first.\n", workshop.CanMake(workshop.GetSiteByName("derrick")));
        Assert.Equal("You need to finish pump first.\n", workshop.CanMake(workshop.GetSiteByName("drill")));

        workshop.MakeSite(wall);
        wall.AvanceBuild(1);
        // After the wall the stock is 0 wood and 0 metal, so both reasons are listed.
        Assert.Equal("Need more metal\n", workshop.CanMake(workshop.GetSiteByName("pump")));
        Assert.Equal("Need more metal\nNeed more wood\n", workshop.CanMake(workshop.GetSiteByName("watch tower")));
        // A started site was paid for: it is not checked again.
        Assert.Null(workshop.CanMake(wall));

        wall.AvanceBuild(100);
        // This message has no trailing newline, unlike the others.
        Assert.Equal("You already did it !", workshop.CanMake(wall));
    }

    [Fact]
    public void MakeSiteChargesTheCostOnce()
    {
        Workshop workshop = new Workshop();
        Site.ASite tower = workshop.GetSiteByName("watch tower");

        workshop.MakeSite(tower);
        // The watch tower costs 8 wood and 5 metal: 10-8=2 and 10-5=5.
        Assert.Equal(2u, workshop.GetRessource("wood"));
        Assert.Equal(5u, workshop.GetRessource("metal"));

        tower.AvanceBuild(1);
        workshop.MakeSite(tower);
        Assert.Equal(2u, workshop.GetRessource("wood"));
        Assert.Equal(5u, workshop.GetRessource("metal"));
        Assert.Equal(120u, workshop.GetRessource("food"));
    }

    [Fact]
    public void FinishedSitesTakeEffectThroughTheVillage()
    {
        Village village = new Village();
        Site.ASite wall = village.GetSiteByName("wall");

        // Ten units of work leave the wall unfinished, so the defence is still the base 20.
        village.MakeSite(wall, 10);
        Assert.Equal(20u, village.GetDefence());
        village.MakeSite(wall, 25);
        Assert.True(wall.IsFinished());
        // The finished wall adds 20 defence.
        Assert.Equal(40u, village.GetDefence());
        Assert.Equal(0u, village.GetRessource("wood"));
        // More work on a finished site adds nothing.
        village.MakeSite(wall, 1);
        Assert.Equal(40u, village.GetDefence());

        village.AddRessource("metal", 50);
        village.AddRessource("wood", 10);
        Site.ASite pump = village.GetSiteByName("pump");
        village.MakeSite(pump, pump.GetDuration());
        // The finished pump adds 20 water to the 100.
        Assert.Equal(120u, village.GetRessource("water"));

        Site.ASite derrick = village.GetSiteByName("derrick");
        Assert.Null(village.CanMake(derrick));
        village.MakeSite(derrick, derrick.GetDuration());
        // The derrick takes the water from 120 to 240. Of the 60 metal held, 10 are left after the
        // pump and the derrick.
        Assert.Equal(240u, village.GetRessource("water"));
        Assert.Equal(10u, village.GetRessource("metal"));
    }

    [Fact]
    public void WorkAddsToTheVillageAndItsSites()
    {
        Village village = new Village();
        Human fighter = village.GetPlayers()[0];
        fighter.SetCapacity("fight", 2);
        fighter.GiveAction(new Work.Defend());

        // Fight 2 with Defend adds 2 to the defence: 20 becomes 22.
        Assert.True(fighter.Work(village));
        Assert.Equal(22u, village.GetDefence());
        village.Reset();
        Assert.Equal(20u, village.GetDefence());
        // After Reset the defence is back to 20 and Work returns false.
        Assert.False(fighter.Work(village));

        Site.ASite wall = village.GetSiteByName("wall");
        Human builder = new Human("builder");
        builder.SetCapacity("building", 2);
        builder.GiveAction(new Work.Build(wall));
        builder.Work(village);
        // A builder with building 2 leaves the wall at a duration of 28.
        Assert.Equal(28u, wall.GetDuration());
        Assert.Equal(0u, village.GetRessource("wood"));
    }

    [Fact]
    public void SurvivorsAreCopiedIdleAndCarryAtMostTheirLimit()
    {
        Human model = new Human("fighter");
        model.SetCapacity("fight", 2);
        model.GiveAction(new Work.Defend());
        model.GiveRessource("wood");

        Human copy = new Human(model);
        copy.SetCapacity("fight", 3);
        Assert.Equal("fighter", copy.GetJob());
        Assert.Equal(2u, model.GetCapacity("fight"));
        // The copy keeps the job but has no action and carries no goods.
        Assert.False(copy.Work(new Village()));
        Assert.Empty(copy.TakeRessources());

        for (int i = 0; i < 7; i++)
        {
            copy.GiveRessource("metal");
        }
        // Of seven goods given, five are carried, and taking them empties the load.
        Assert.Equal(5, copy.TakeRessources().Count);
        Assert.Empty(copy.TakeRessources());
    }
}
