using UnityEngine;
using System;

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
