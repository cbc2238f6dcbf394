/*
 * Gathers every active object tagged Room once in Awake and answers lookups over that set: by
 * name, by Job, by world position, damaged rooms by health, and a route between two rooms. Each
 * lookup is a linear scan that takes the first match in dictionary order. GetPath builds routes by
 * hopping between stair rooms one deck at a time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameController : MonoBehaviour 
{
    public Crew SelectedCrew = null;

    /// <summary>
    /// Keyed by the room's GameObject; the value pairs that object's BaseRoom and Job components,
    /// and Job may be null.
    /// </summary>
    private Dictionary<GameObject, RoomJobPair> roomNodes; 

    void Awake()
    {
        roomNodes = new Dictionary<GameObject, RoomJobPair>();
        var tags = GameObject.FindGameObjectsWithTag("Room");
        foreach(var tag in tags)
        {
            roomNodes.Add(tag, new RoomJobPair(tag.GetComponent<BaseRoom>(), tag.GetComponent<Job>()));
        }
    }

   public BaseRoom GetRoomByName(string roomName)
    {
        // Names must match exactly; with duplicate names, whichever room comes first in dictionary
        // order is returned.
        var rooms = roomNodes.FirstOrDefault(x => x.Key.name.Equals(roomName));
        return rooms.Value.Room;
    }
   public BaseRoom GetRoomByJob(Job job) 
   {
        var rooms = roomNodes.FirstOrDefault(x => x.Value.Job != null && x.Value.Job.Equals(job));
        return rooms.Value.Room;
   }

   public Job GetJobByRoomName(string roomName)
   {
        var rooms = roomNodes.FirstOrDefault(x => x.Key.name.Equals(roomName));
        return rooms.Value.Job;
   }

   public RoomJobPair GetRoomAndJobByRoomName(string roomName)
   {
        var rooms = roomNodes.FirstOrDefault(x => x.Key.name.Equals(roomName));
        return rooms.Value;
   }

   public Transform GetRoomTransformByRoomName(string roomName)
   {
       var roomTransform = roomNodes.FirstOrDefault(x => x.Key.name.Equals(roomName));
       return roomTransform.Key.transform;
   }

    public BaseRoom DetectRoom(Vector3 position)
    {
        var room = roomNodes.FirstOrDefault(x => {
            // Each registered room needs a Collider2D; if bounds overlap, the first containing
            // room wins.
            var bounds = x.Key.GetComponent<Collider2D>().bounds;
            return bounds.Contains(position);
        });
        return room.Value.Room;
    }

    /// <summary>
    /// Returns an IEnumerator rather than an IEnumerable, so callers must step it with MoveNext
    /// instead of foreach.
    /// </summary>
    public IEnumerator<BaseRoom> GetRooms()
    {
        foreach (KeyValuePair<GameObject, RoomJobPair> kvp in roomNodes)
        {
            yield return kvp.Value.Room;
        }
    }

    public List<BaseRoom> GetDamagedRooms()
    {
        var rooms = new List<BaseRoom>();
        foreach(KeyValuePair<GameObject, RoomJobPair> kvp in roomNodes)
        {
            if(kvp.Value.Room.IsRoomDamaged())
            {
                rooms.Add(kvp.Value.Room);
            }
        }
        // Ascending health puts the most damaged room first.
        var orderedRooms = rooms.OrderBy(x => x.RoomHealth()).ToList();
        return orderedRooms;
    }

    /// <summary>
    /// Example: a on deck 0 without stairs and b on deck 2 yields deck 0 stairs, deck 1 stairs,
    /// deck 2 stairs, then b.
    /// </summary>
    public List<Transform> GetPath(BaseRoom a, BaseRoom b)
    {
        var returnPath = new List<Transform>();

        if(a.deckLevel == b.deckLevel)
        {
            returnPath.Add(b.gameObject.transform);
        }
        else if(a.deckLevel != b.deckLevel && a.ContainsStairs)
        {
            if((b.deckLevel - a.deckLevel) > 0)
            {
                returnPath.Add(roomNodes.FirstOrDefault(x => x.Value.Room.deckLevel == (a.deckLevel + 1) && x.Value.Room.ContainsStairs).Key.transform);
            }
            else
            {
                returnPath.Add(roomNodes.FirstOrDefault(x => x.Value.Room.deckLevel == (a.deckLevel - 1) && x.Value.Room.ContainsStairs).Key.transform);
            }
        }
        else //slow efficient way to get downstairs
        {
            returnPath.Add(roomNodes.FirstOrDefault(x => x.Value.Room.deckLevel == a.deckLevel && x.Value.Room.ContainsStairs).Key.transform);
        }

        // if the path isn't complete, then continue to build.
        if(b.transform.position != returnPath.LastOrDefault().transform.position)
        {
            // Restarts from the room owning the last hop, so each call adds one hop until b's
            // position is reached.
            returnPath.AddRange(GetPath(roomNodes.FirstOrDefault(x => x.Key.transform == returnPath.LastOrDefault().transform).Value.Room, b));
        }

        return returnPath;
    }
}
