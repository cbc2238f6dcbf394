using UnityEngine;

/// <summary>
/// Job subclass for the medical room; it adds no behaviour of its own to Job.
/// </summary>
public class MedicalJob : Job   // This is an example of a job s children
{

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
