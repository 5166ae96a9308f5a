/*
 * Holds the single shared game state and runs the day cycle. ExecuteCycle resets each expedition's
 * move budget and sets waiting; after that, each CycleAction call lets a villager work or, failing
 * that, calls AvanceExpeditions. Only when neither reports more to do does it resolve the zombie
 * attack, reset village and map and advance the day. The over flag, set by a lost attack or
 * SetOver, stops all further cycle actions.
 */
using UnityEngine;
using System.Collections.Generic;


public partial class Game
{
	private const uint FIRST_ATTACK_POWER = 10;
	private static Game instance;

	private Map map;
	private List<Expedition> expeditions;
	private Village village;
	private ZombieGenerator zombieGenerator;
	private uint attackPower;
	private uint days;
	private bool waiting;
	private bool over;
	private bool popupActif;
	
	private Game()
	{
		map = Map.GetInstance();
		expeditions = new List<Expedition>();
		village = new Village();
		zombieGenerator = new ZombieGenerator();
		attackPower = FIRST_ATTACK_POWER;
		days = 1;
		waiting = false;
		over = false;
		popupActif = false;
	}

	public static Game GetInstance ()
	{
		if (instance == null) 
		{
			instance = new Game();
		}
		
		return instance;
	}

	public void SetOver(bool b){
		over=b;
	}

	public bool getOver(){
		return over;
	}
    private void InitCycle()
    {
        foreach (Expedition expedition in expeditions)
        {
            expedition.Reset();
        }
        waiting = true;
    }
    /// <summary>
    /// Returns true as soon as one player's Work reports true, so the remaining players wait for
    /// the next CycleAction call; false only when no player works.
    /// </summary>
    private bool LetsWork()
    {
        foreach (Human player in village.GetPlayers())
        {
            if (player.Work(village))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Power is raised before the comparison; a defence equal to the attack still holds, and only a
    /// strictly lower defence ends the game.
    /// </summary>
    private void Attack()
    {
        attackPower = zombieGenerator.IncreaseAttackPower(attackPower);
        Debug.Log("Attack : " + attackPower + " VS defence : " + village.GetDefence());
        if (village.GetDefence() < attackPower)
        {
			GameObject.FindObjectOfType<texte>().updatespecial();
			over = true;
			map.lancerGameOver();
        }
    }

    private void PrepareNextCycle()
    {
        village.Reset();
        map.Reset();
    }

    private void UpdateDisplay()
    {
        DataDisplayer dataDisplayer = GameObject.FindObjectOfType<DataDisplayer>();
        dataDisplayer.UpdateData();
    }

    public void CycleAction()
    {
		if (!over)
		{

		// Short-circuit order matters: expeditions advance only on calls where no villager worked,
		// and the day ends only when both return false.
		if (waiting && !LetsWork() && ! AvanceExpeditions())
        {
            Attack();
            PrepareNextCycle();
            days++;
            UpdateDisplay();
            // Clearing waiting makes later CycleAction calls do nothing until ExecuteCycle starts
            // a new cycle.
            waiting = false;
        }

		}

    }

    public void AddExpedition(Expedition expedition)
    {
        expeditions.Add(expedition);
    }

    public void ExecuteCycle()
    {
        InitCycle();
    }

    public void SetMap(Map map)
    {
        this.map = map;
    }

    public uint GetDays()
    {
        return days;
    }

    public bool IsWaiting ()
    {
        return waiting;
    }

    public Village AccessVillage ()
    {
        return village;
    }

    public Map AccessMap()
    {
        return map;
    }
	/// <summary>
	/// Each call flips the flag; drawPopUp then applies it to the given object.
	/// </summary>
	public void activePopUp()
	{
		popupActif = !popupActif;
	}

	public void drawPopUp(GameObject popup)
	{
		popup.SetActive(popupActif);
	} 


	public bool isPopupActive()
	{
		return popupActif;
	}
}
