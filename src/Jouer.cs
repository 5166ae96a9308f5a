/*
 * Loads the scene at build index 1 when jouer is invoked.
 */
using UnityEngine;

public class Jouer : MonoBehaviour
{
	public void jouer()
	{
		Application.LoadLevel(1);
	}
}
