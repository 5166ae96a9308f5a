using UnityEngine;
using System.Diagnostics;

public class restart : MonoBehaviour
{
	
	// Use this for initialization
	void Start()
	{

	}

	public void redemarre()
	{
		// A relative path, resolved against the process's working directory. The new process
		// starts before this one quits.
		string path = "48hourslater.exe";
		Process process = new Process();
		process.StartInfo.FileName = path;
		process.Start();
		UnityEngine.Application.Quit();
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
}
