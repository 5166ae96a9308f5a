using UnityEngine;

public class quit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Has no effect in the editor; it only quits a built player.
	/// </summary>
	public void quitte(){
		Application.Quit();
	}

	// Update is called once per frame
	void Update () {

		
	}
}
