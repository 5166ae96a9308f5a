using UnityEngine;

public class villageRender : MonoBehaviour
{
	public GameObject watch;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Runs each time the object becomes active. The watch tower is always shown, whatever its
	/// build state.
	/// </summary>
	void OnEnable()
    {
		renderSite();
	}

	private void renderSite()
    {
		watch.SetActive(true);
	}
}
