/*
 * Shows or hides the child toolbar buttons by mode: ChangeButtons shows those whose IsFromCity
 * equals the requested flag and hides the rest, and Start begins in city mode.
 */
using UnityEngine;

public class ActionsList : MonoBehaviour
{
	public void Start()
	{
		CityMode();
	}

    public void ChangeButtons(bool fromCity)
    {
        Button[] buttons = gameObject.GetComponentsInChildren<Button>();

        foreach (var button in buttons)
        {
            if (button.IsFromCity() == fromCity)
            {
                button.Show();
            }
            else
            {
                button.Hide();
            }
        }
    }

	public void CityMode()
    {
        ChangeButtons(true);
	}

	public void MapMode()
	{
		ChangeButtons(false);
	}
}
