/*
 * Room type whose FixedUpdate is empty, otherwise plain BaseRoom.
 */
using UnityEngine;

public class WorkshopRoom : BaseRoom
{
	
	void FixedUpdate() {
		
	}

}
