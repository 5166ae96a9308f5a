using UnityEngine;
using UnityEngine.UI;

public class confirmPopup : MonoBehaviour
{
	public GameObject popup;
	public Text texte;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
	
	/// <summary>
	/// Only shows the popup; nothing here hides it.
	/// </summary>
	public void popupValider()
	{
		popup.SetActive(true);
    }
}
