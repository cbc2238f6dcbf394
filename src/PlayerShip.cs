using UnityEngine;

/// <summary>
/// The player's ship.
/// </summary>
public class PlayerShip : Ship {

	public float curCannonCD; //current cooldown of the player's cannons, in seconds
}
