using UnityEngine;

/// <summary>
/// Ends the application when quit is called from the UI.
/// </summary>
public class Quitter : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}

	public void quit()
	{
		Application.Quit();
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
