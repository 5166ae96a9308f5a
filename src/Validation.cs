/*
 * Hold-to-confirm bar: while the game is not waiting and no popup is open, holding the left button
 * inside the zone fills the progress, and reaching 0.6 runs Game.ExecuteCycle and empties it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Validation : MonoBehaviour
{
	public Scrollbar validation;

	private float valide;
	private bool dansZone = false;

	public void Start()
	{
	}

	public void entree()
	{
		dansZone = true;
	}

	public void sortie()
	{
		dansZone = false;
	}

	private void Update()
	{
		if (!Game.GetInstance().IsWaiting() && !Game.GetInstance().isPopupActive())
		{
			if (valide >= 0.6f)
			{
				OnValidation();
				valide = 0;
			}
			else if (dansZone && Input.GetMouseButton(0))
			{
				// Adds half the frame time on each frame, so about 1.2 s of holding reaches 0.6;
				// releasing resets the progress.
				valide += Time.deltaTime / 2;
			}
			else if (valide < 0.6f)
			{
				valide = 0;

			}
			validation.size = valide;
		}
	}

	private void OnValidation()
	{
		Game.GetInstance().ExecuteCycle();
	}
}
