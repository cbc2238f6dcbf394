using UnityEngine;

/// <summary>
/// Work done in a room by one crew member at a time.
/// </summary>
public class Job : MonoBehaviour {

	public Crew worker; //crew member doing this job

	//the crew member stops working this job
	public void StopWork () {
		worker = null;
	}
}
