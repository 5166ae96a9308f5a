using UnityEngine;
using UnityEngine.UI;

public class troopSlider : MonoBehaviour
{

	public Slider slide;
	public Text texte;
	static private uint nombreTroop;

	static public uint getNombreTroop()
	{
		return nombreTroop;
	}

	// Use this for initialization
	void Start()
	{
		// The most troops that can be chosen is the whole village population.
		slide.maxValue = Game.GetInstance().AccessVillage().GetPlayers().Count;
	}

	// Update is called once per frame
	void Update()
	{
		// At zero, the label and the stored count keep their last value.
		if (slide.value != 0)
		{
			texte.text = slide.value.ToString();
			nombreTroop = (uint)slide.value;
		}

	}
}
