/*
 * Crew member that walks along a queue of path nodes toward rooms. A room click or a job
 * assignment fills pathNodes from the current room's path table, and Update consumes the nodes
 * front first. When the list is empty, Update clears havePath, which lets a click select the crew
 * member again.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class Crew : MonoBehaviour
{
	private BaseRoom homeRoom;
	public float speed = 5;

	private Job job;
	public List<Transform> pathNodes;
	private bool havePath = false;
	private bool IsMoiving = false;

	public string Name;
	public int Health;

	private GameController gameController;
	private JobController jobController;
	private CapsuleCollider capCollider;

	private RoomJobPair roomJobPair;

	void Awake ()
	{
		GameObject tempGameObject = GameObject.FindGameObjectWithTag ("GameController");
		if (tempGameObject != null) {
			gameController = tempGameObject.GetComponent<GameController>();
		}
		capCollider = GetComponent<CapsuleCollider> ();
	}

	public void MoveToRoom ()
	{
		pathNodes.Clear ();
		havePath = true;
	}

	public void MoveToRoom (BaseRoom room)
	{
		if (room != null) {
			pathNodes.Clear ();
			// DetectRoom gives the room at the current position, and its indexer throws
			// ArgumentException when that room has no path to the target's name.
			pathNodes.AddRange (gameController.DetectRoom (transform.position) [room.name]);
			havePath = true;
		}
	}

	void OnMouseDown ()
	{
		Debug.Log("Clicked on " + gameObject.name + " crewmember.");
		if(!havePath)
			if (Input.GetMouseButtonDown (0)) {
				gameController.SelectedCrew = this;
			} 
	}

	public void Update ()
	{
		if (pathNodes.Count > 0) {
			//Smoothly moves character from one node to another.
			transform.position = Vector3.MoveTowards(transform.position, pathNodes[0].position, speed * Time.deltaTime);
			// MoveTowards lands exactly on the target once it is within one step, so exact
			// equality holds and the node is dropped.
			if (this.transform.position == pathNodes.FirstOrDefault().transform.position) {
				pathNodes.RemoveAt (0);
			}
		} else {
			havePath = false;
		}
	}

	public void AssignJob(Job newJob){
		job = newJob;
		job.worker = this;
		homeRoom = gameController.GetRoomByJob (job);
		MoveToRoom (homeRoom);
	}

	public void RemoveJob(){
		job.StopWork ();
		homeRoom = null;
		job = null;
	}
}
