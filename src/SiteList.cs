using UnityEngine;

/// <summary>
/// Component with no behaviour, attached to the sites list object.
/// </summary>
public class SiteList : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
