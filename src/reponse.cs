/*
 * Handles the yes and no answers of the expedition prompt for the map cell held in the static
 * position. Yes sends fifty new humans there, and both answers reset that cell and close the
 * popup.
 */
using UnityEngine;
using System;

public class reponse : MonoBehaviour
{

	public static Vector2 position;
	
	// Use this for initialization
	void Start()
	{
	}

	public void yes()
	{
		// The coordinates are truncated to whole cells.
		Expedition expedition = new Expedition(new Vector2((int) position.x, (int) position.y));
		for(int i = 0; i < 50; i++) {
	 		expedition.AddMember(new Human("yolo"));
		}
		
		Game.GetInstance().AddExpedition(expedition);
		Game.GetInstance().AccessMap().carte[(int)position.x, (int)position.y].Reset();
		UnityEngine.Object.FindObjectOfType<launchPopup>().desactivePopup();
	}

	public void no()
	{
		Game.GetInstance().AccessMap().carte[(int)position.x, (int)position.y].Reset();
		UnityEngine.Object.FindObjectOfType<launchPopup>().desactivePopup();
	}

	// Update is called once per frame
	void Update()
	{
	}
}
