using UnityEngine;
using System.Collections;
using UnityEngine.Assertions;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs one battle: the hostile ship sails in, then each frame checks for evasion, sinking or
/// player death, and fires and moves the ships while none has happened.
/// </summary>
public class CombatSceneManager : BaseSceneManager {

	public enum damageType{Sail, Hull}; //Types of damage that a ship can take

	public GameObject hostileShip; //Generic enemy baseships
	public GameObject playerShip; //player Ship

	public float shipSpeed; //Speed of hostile ship

	public Canvas victory; //passed value to return

	public EncounterMessage messageEncounter; //Message canvas for outcomes

	private float curTime; //time recorded for purhpos of waiting
	private float hostileXStart = 30f; //Hostile ships fixed starting x position
	private float hostileXEnd = -35f; //Hostile ships fixed ending x position

	private bool playerDead = false; //player is dead
	private bool hostileGone = false;//flag for hostile ship status

	private bool finished = false;

	private float lastPlayerShot = 0; //Player ship last shot time.
	private float lastHostileShot = 0; //Enemy last shot time

	//Start this will begin the coroutine for entering the screen
	void Start(){
		StartCoroutine ("HostileSailOn");
	}

	//The update loop will for each coin flip check values set by the coroutines
	void Update(){		

		// encounterBegun is set by EncounterMessage three seconds after a choice is clicked, so
		// nothing below runs before that.
		if (encounterBegun) {

			//logging for interaction
			if (hostileShip.transform.position.x <= hostileXEnd) { //encounter has timed out
				messageEncounter.ShowSceneWithText ("You have succesfully evaded capture, and live to fight another day!");
				// The 20 seconds count from when this message first shows.
				if (!finished) {
					finished = true;
					hostileGone = true;
					curTime = Time.time;
				}
				if (Time.time - curTime > 20) {
					hostileGone = true;
					SceneManager.LoadScene ("BookScene");
				}

			} else if (hostileShip.GetComponent<HostileShip> ().GetHullHealth () <= 0) { //hostile ship has died
				messageEncounter.ShowSceneWithText ("You have succesfully your foes, and live to fight another day!");
				// The sinking refreshes curTime while it runs, so the 20 seconds count from when it ends.
				if (!finished) {
					finished = true;
					hostileGone = true;
					StartCoroutine ("SinkHostile");
				}
				if (Time.time - curTime > 20) {
					hostileGone = true;
					SceneManager.LoadScene ("BookScene");
				}
			} else if (playerShip.GetComponent<PlayerShip> ().GetHullHealth () <= 0) { //player ship has died
				Debug.Log ("You died, you suck");
				playerDead = true;
			}

			//combat and outcomes
			if (!playerDead && !hostileGone) { //show combat

				//combat logic
				CombatnShit();

				//movement
				MovementCalc ();

			} 
		}
	}

	//combat logic
	void CombatnShit(){
		// Cooldowns are in seconds of Time.time, and the last-shot times start at 0, so each ship
		// fires as soon as Time.time reaches its cooldown.
		float playerCannonCD = playerShip.GetComponent<PlayerShip> ().curCannonCD;

		//player ship fires on hostile ship when cooldown is met
		if (Time.time - lastPlayerShot >= playerCannonCD) {
			Debug.Log ("Player Fires!");
			playerShip.GetComponent<PlayerShip> ().DealDamage ();
			lastPlayerShot = Time.time;
		}

		float hostileCannonCD = hostileShip.GetComponent<HostileShip> ().cannonCD;
		if (Time.time - lastHostileShot >= hostileCannonCD) {
			Debug.Log ("Enemy Fires!");
			hostileShip.GetComponent<HostileShip> ().DealDamage ();
			lastHostileShot = Time.time;
		}
	}

	//moment of ships
	void MovementCalc () {

		//Calculate relative speed
		float speedDiff = hostileShip.GetComponent<HostileShip>().GetCurSpeed() - playerShip.GetComponent<PlayerShip>().GetCurSpeed();

			//moves ships when not in position
			if (hostileShip.transform.position.x <= hostileXStart) {
				hostileShip.transform.Translate (new Vector3 (speedDiff, 0, 0) * Time.deltaTime, Space.Self);
			}
	}

		//coroutine for sinking the boat
		IEnumerator SinkHostile() {

			// Sinks at 0.5 units per second until y drops below -20.
			while (hostileShip.transform.position.y >= -20) { 
			hostileShip.transform.Translate (new Vector3 (0, -0.5f, 0) * Time.deltaTime, Space.Self);
				curTime = Time.time;
				yield return null;
			}

	}

		//coroutine for bring it on
		IEnumerator HostileSailOn() {

			// The loop only ends once x drops below 30, so shipSpeed must move the ship toward
			// lower x.
			while (hostileShip.transform.position.x >= hostileXStart) { 
			hostileShip.transform.Translate (new Vector3 (shipSpeed, 0, 0) * Time.deltaTime, Space.Self);
				curTime = Time.time;
				yield return null;
			}

		}
	}
