using UnityEngine;

public class canvastrue : MonoBehaviour
{
	/// <summary>
	/// Kept on. Update turns it back on every frame, so anything else that disables it is
	/// overridden.
	/// </summary>
	public Canvas E;

	void Start() {
		E.enabled = true;
	}

	// Update is called once per frame
	void Update()
	{
		E.enabled = true;
		
	}

}
