/*
 * FireCannon starts a cooldown coroutine and returns true only when no cooldown is running,
 * otherwise false. DoWork adds frame time until it reaches TimeBetweenShots, then clears
 * CannonsFiring so the next FireCannon call succeeds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeckRoom : BaseRoom {

	public GameObject Cannon;
	public float TimeBetweenShots = 5.0f;

	private float shotDelay = 0.0f;
	private bool CannonsFiring = false;
	private Dictionary<GameObject, bool> cannons;

	public DeckRoom(){
		cannons = new Dictionary<GameObject, bool>();
	}

	public bool FireCannon(){
		if (!CannonsFiring) {
			CannonsFiring = true;
			StartCoroutine (DoWork ());
			return true;
		} 
		return false;
	}

	public IEnumerator DoWork(){
		while (CannonsFiring) {
			// Sums each frame's time, so the cooldown lasts TimeBetweenShots seconds at any frame rate.
			shotDelay += Time.deltaTime;
			if (shotDelay >= TimeBetweenShots) {
				shotDelay = 0.0f;
				CannonsFiring = false;
			}
			yield return null;
		}
		yield return new WaitForSeconds (0.1f);
	}
	
}
