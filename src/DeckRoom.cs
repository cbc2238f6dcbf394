using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fires cannons with a cooldown of TimeBetweenShots seconds between volleys.
/// </summary>
public class DeckRoom : BaseRoom {

	public GameObject Cannon;
	public float TimeBetweenShots = 5.0f;

	private float shotDelay = 0.0f;
	private bool CannonsFiring = false;
	private Dictionary<GameObject, bool> cannons;

	public DeckRoom(){
		cannons = new Dictionary<GameObject, bool>();
	}

	/// <summary>
	/// Returns true only when a volley starts; calls during the cooldown return false.
	/// </summary>
	public bool FireCannon(){
		if (!CannonsFiring) {
			CannonsFiring = true;
			return true;
		} 
		return false;
	}

	public IEnumerator DoWork(){
		while (CannonsFiring) {
			// Counts frame time rather than the 0.1 s wait, so the delay tracks deltaTime sums.
			shotDelay += Time.deltaTime;
			if (shotDelay >= TimeBetweenShots) {
				shotDelay = 0.0f;
				CannonsFiring = false;
			}
			yield return new WaitForSeconds (0.1f);
		}
		yield return new WaitForSeconds (0.1f);
	}
	
}
