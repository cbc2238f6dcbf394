using UnityEngine;
using System;

/// <summary>
/// A room of the ship on deck deckLevel. Its paths lead from it to the other rooms, each ending at
/// the room that endNode names; a click on it sends the selected crew member there.
/// </summary>
public class BaseRoom : MonoBehaviour {

	public int deckLevel; //deck the room is on
	public bool ContainsStairs; //stairs lead from here to the decks above and below
	public float maxHealth = 100; //full health of the room
	public float health = 100; //current health of the room
	public TransformPath[] paths; //paths from this room to the others

	private GameController gameController;

	void Start () {
		GameObject tempGameObject = GameObject.FindGameObjectWithTag ("GameController");
		if (tempGameObject != null) {
			gameController = tempGameObject.GetComponent<GameController>();
		}
	}

	public bool IsRoomDamaged () {
		return health < maxHealth;
	}

	public float RoomHealth () {
		return health;
	}

	//the path from this room to the room named roomName
	public Transform[] this [string roomName] {
		get {
			foreach (TransformPath transformPath in paths) {
				if (transformPath.endNode == roomName) {
					return transformPath.path;
				}
			}
			throw new ArgumentException ("No path from " + name + " to " + roomName);
		}
	}

	//sends the selected crew member here
	void OnMouseDown () {
		if (gameController.SelectedCrew != null) {
			gameController.SelectedCrew.MoveToRoom (this);
			gameController.SelectedCrew = null;
		}
	}
}

/// <summary>
/// Pairs a room with the job being done in it.
/// </summary>
public class RoomJobPair {
	public BaseRoom Room;
	public Job Job;

	public RoomJobPair(BaseRoom room, Job job){
		Room = room;
		Job = job;
	}

}

/// <summary>
/// Serializable so paths can be edited in the Inspector; endNode names the node where the path
/// ends.
/// </summary>
[Serializable]
public class TransformPath {
	public string endNode;
	public Transform[] path;
}
