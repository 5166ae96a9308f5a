using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules of the day's expeditions, on the game scene that the player builds, one tick a call
/// as CycleClock gives them.
/// </summary>
public class ExpeditionTests
{
    private readonly Game game;
    private readonly Map map;

    /// <summary>
    /// Clearing the static instance first and running two frames makes GetInstance return this
    /// scene's game, not one left over from an earlier test.
    /// </summary>
    public ExpeditionTests()
    {
        // The game lives as long as the process: each test starts a new one.
        typeof(Game).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Engine.BuildLevel = Scenes.Build;
        Application.LoadLevel(1);
        Engine.Frame();
        Engine.Frame();
        game = Game.GetInstance();
        // The first day, which the player's Start began.
        game.CycleAction();
        map = game.AccessMap();
    }

    /// <summary>
    /// One member gives a strength of 1, as the first test checks.
    /// </summary>
    private Expedition Send(int x, int y)
    {
        Expedition expedition = new Expedition(new Vector2(x, y));
        expedition.AddMember(new Human("yolo"));
        game.AddExpedition(expedition);
        game.ExecuteCycle();
        return expedition;
    }

    /// <summary>
    /// The tile must also be marked seen, so each tile stood on is uncovered.
    /// </summary>
    private void AssertAt(Expedition expedition, int x, int y)
    {
        Assert.Equal(x, expedition.GetPosition().x);
        Assert.Equal(y, expedition.GetPosition().y);
        Assert.True(map.carte[x, y].vue);
    }

    [Fact]
    public void AnExpeditionStepsExploresAndBringsARuinsGoodsHome()
    {
        Case ruinTile = map.carte[12, 10];
        // The ruin is two tiles north of the house at 12,12. The tile between is cleared so that
        // only this ruin's goods count.
        ruinTile.ruine = new Ruine { wood = 1, iron = 2, water = 3, food = 4 };
        map.carte[12, 11].ruine = null;
        Village village = game.AccessVillage();
        uint days = game.GetDays();
        Expedition expedition = Send(12, 10);
        Assert.Equal(1u, expedition.GetStrength());

        // Tick 1 reaches 12,11, tick 2 the ruin, which is emptied, and tick 3 turns back. The wood
        // stays at 10 while the goods are still carried.
        game.CycleAction();
        AssertAt(expedition, 12, 11);
        game.CycleAction();
        AssertAt(expedition, 12, 10);
        Assert.Equal(0u, ruinTile.ruine.iron + ruinTile.ruine.wood + ruinTile.ruine.water + ruinTile.ruine.food);
        game.CycleAction();
        AssertAt(expedition, 12, 11);
        Assert.Equal(10u, village.GetRessource("wood"));

        // Home at tick 4: wood 10+1, metal 10+2, water 100+3, food 120+4, and the map marker is
        // gone.
        game.CycleAction();
        Assert.Equal(11u, village.GetRessource("wood"));
        Assert.Equal(12u, village.GetRessource("metal"));
        Assert.Equal(103u, village.GetRessource("water"));
        Assert.Equal(124u, village.GetRessource("food"));
        Assert.DoesNotContain(Engine.Roots, root => root.name == Scenes.MarkerName);
        Assert.Equal(days, game.GetDays());

        // Back home it is out of the day: the attack comes at the next tick.
        game.CycleAction();
        Assert.Equal(days + 1, game.GetDays());
        Assert.Equal(11u, village.GetRessource("wood"));
    }

    [Fact]
    public void AnExpeditionSentToTheHouseIsBackAtItsFirstStep()
    {
        // The target is the house itself, so one tick ends the trip.
        Send(12, 12);

        game.CycleAction();
        Assert.DoesNotContain(Engine.Roots, root => root.name == Scenes.MarkerName);
    }

    [Fact]
    public void TheAttackWaitsUntilNoExpeditionHasMovesLeft()
    {
        uint days = game.GetDays();
        Expedition expedition = Send(12, 0);

        // Ticks 1 to 10 walk from row 11 to row 2 without ending the day.
        for (int step = 1; step <= 10; step++)
        {
            game.CycleAction();
            AssertAt(expedition, 12, 12 - step);
            Assert.Equal(days, game.GetDays());
        }
        // With no moves left, the eleventh tick stays at row 2 and brings the next day. The marker
        // stays on the map.
        game.CycleAction();
        AssertAt(expedition, 12, 2);
        Assert.Equal(days + 1, game.GetDays());
        Assert.Contains(Engine.Roots, root => root.name == Scenes.MarkerName);
    }

    [Fact]
    public void AnExpeditionThatReachesItsTargetWithItsLastMoveStopsForTheDay()
    {
        uint days = game.GetDays();
        Expedition expedition = Send(12, 3);

        // Nine moves reach row 3, and the tenth turns back to row 4.
        for (int step = 1; step <= 10; step++)
        {
            game.CycleAction();
        }
        AssertAt(expedition, 12, 4);
        game.CycleAction();
        AssertAt(expedition, 12, 4);
        Assert.Equal(days + 1, game.GetDays());
    }
}
