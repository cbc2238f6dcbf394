using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

/// <summary>
/// Base for both ships: holds hull, sail and speed values and applies incoming damage.
/// </summary>
public class Ship : MonoBehaviour {

	public float maxSailHealth; //Maximum possible sail health
	public int baseAccuracy; //base accuracy of cannons
	public float cannonDamage; //generic baseship cannon damage
	[SerializeField] protected float hullHealth; //generic baseship hull health

	public float maxHullHealth; //max possible hull health
	[SerializeField] protected float sailHealth; //current sail health

	[SerializeField] protected float curSpeed; // generic ships current speed

	public float baseSpeed; //generic baseship speed

	public float cannonCD; //generic ship cooldown rate during combat

	public Ship target; //ship this one fires at
		
	//Getters
	public float GetHullHealth(){
		return hullHealth;
	}

	public float GetCurSpeed(){
		return curSpeed;
	}

		// Use this for initialization
		void Start () {

		}

		// Update is called once per frame
		void Update () {

		}
		

	public virtual void DealDamage(){
		// The integer overload excludes the maximum, so rolls run 1 to 99; an accuracy of 60 hits
		// on 60 of 99 rolls.
		int damageRoll = Random.Range (1, 100);
		if (damageRoll <= baseAccuracy) {
			if (damageRoll % 2 != 0) {
				target.TakeDamage (CombatSceneManager.damageType.Hull, cannonDamage);
			} else {
				target.TakeDamage (CombatSceneManager.damageType.Sail, cannonDamage);
			}
		}
	}

	public virtual void TakeDamage(CombatSceneManager.damageType dmgType, float damage){
		if (dmgType == CombatSceneManager.damageType.Hull) {
			hullHealth -= damage;
		} else if (dmgType == CombatSceneManager.damageType.Sail) {
			// Sails take half damage, e.g. 10 damage removes 5 sail health.
			sailHealth -= (damage / 2);
			UpdateSpeed ();
		} else {
			Debug.Log ("Unrecognised damage type: " + dmgType);
		}
	}

	protected virtual void UpdateSpeed(){
		// Speed scales linearly with remaining sail, e.g. base 8 with 30 of 60 sail gives 50% and
		// speed 4; maxSailHealth must be nonzero.
		float sailPercent = (sailHealth / maxSailHealth) * 100;
		Debug.Log ("Sail health %: " + sailPercent);
		curSpeed = ((baseSpeed/100) * sailPercent);
		Debug.Log ("New ships speed: " + curSpeed);

	}
}
