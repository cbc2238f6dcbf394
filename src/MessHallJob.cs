using UnityEngine;

/// <summary>
/// Job subclass for the mess hall; it adds nothing to Job yet.
/// </summary>
public class MessHallJob : Job {


	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

	}


}
