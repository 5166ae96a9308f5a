using UnityEngine;

public class texte : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	}

	/// <summary>
	/// Shows the number of days survived. Needs a Text component on the same object.
	/// </summary>
	public void updatespecial()
	{
		uint nbJours = Game.GetInstance().GetDays();
		string message = "Vous avez survecu " + nbJours + " jours";
		this.gameObject.GetComponent<UnityEngine.UI.Text>().text = message;
	}

	// Update is called once per frame
	void Update()
	{
	}
}
