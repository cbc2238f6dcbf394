using UnityEngine;
/// <summary>
/// Job subclass for the sails; it adds nothing to Job yet.
/// </summary>
public class SailsJob: Job {

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

	}



}
