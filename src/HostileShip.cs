using UnityEngine;

/// <summary>
/// The ship the player fights.
/// </summary>
public class HostileShip : Ship {

}
