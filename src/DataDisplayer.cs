/*
 * Fills every child Text from the game according to the Text's object name. Days, Survivors and
 * Defence have their own sources, and any other name is lowercased into a resource key, so a Text
 * named Wood shows GetRessource("wood").
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DataDisplayer : MonoBehaviour
{
	public void Start()
	{
		UpdateData();
	}

	public void UpdateData()
	{
		Game game = Game.GetInstance();
		Text[] texts = GetComponentsInChildren<Text>();

		foreach (var text in texts)
		{
		    if (text.name == "Days")
		    {
				text.text = game.GetDays().ToString();
		    }
		    else if (text.name == "Survivors")
		    {
				text.text = game.AccessVillage().GetPlayers().Count.ToString();
		    }
            else if (text.name == "Defence")
            {
				text.text = game.AccessVillage().GetDefence().ToString();
            }
		    else
		    {
				text.text = game.AccessVillage().GetRessource(text.name.ToLower()).ToString();
		    }
		}
	}
}
