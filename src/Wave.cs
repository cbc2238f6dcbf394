/*
 * Wave that slides toward negative x at speed units per second. Once its x/y distance from player
 * exceeds 30, it deals one random hull hit between randMinDamage and randMaxDamage. dealtDamage
 * blocks repeat hits until the wave is enabled again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wave : MonoBehaviour {

	public float speed;
	public float randMinDamage;
	public float randMaxDamage;

	public Vector3 dealDamagePoint;
	public PlayerShip playerShip;
	public Transform player;
	public bool dealtDamage = false;

	void OnEnable()
	{
		dealtDamage = false;
	}

	// Update is called once per frame
	void Update () 
	{
		transform.position = new Vector3(transform.position.x - (speed * Time.deltaTime), transform.position.y, transform.position.z);
		if(Vector2.Distance(transform.position, player.transform.position) > 30 && !dealtDamage)
		{
			Debug.Log("DEALT DAMAGE");
			playerShip.TakeDamage(CombatSceneManager.damageType.Hull, Random.Range(randMinDamage, randMaxDamage));
			dealtDamage = true;
		}
	}
}
