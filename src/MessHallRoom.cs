/*
 * Room type with no behaviour beyond that of BaseRoom.
 */
using UnityEngine;

public class MessHallRoom : BaseRoom {

}
