using UnityEngine;

public class launchPopup : MonoBehaviour
{
	public GameObject popup;

	// Use this for initialization
	void Start()
	{
		popup.SetActive(false);
		// Clears the flag from the start, so map clicks are accepted while no popup is open.
		Game.GetInstance().SetOver(false);
	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Setting the flag while the popup is open blocks clicks through it; see popup.OnClick.
	/// </summary>
	public void activePopup()
	{
		Game.GetInstance().SetOver(true);
		popup.SetActive(true);
	}

	public void desactivePopup()
	{
		Game.GetInstance().SetOver(false);
		popup.SetActive(false);
	}
}
