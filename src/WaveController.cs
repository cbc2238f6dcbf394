using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Activates each pooled wave in order at random gaps, then ends the storm.
/// </summary>
public class WaveController : BaseSceneManager {

	public GameObject[] wavesToStrikeWith;
	public Vector3 startPosition;
	public float randomTimeMin = 5;
	public float randomTimeMax = 8;
	public EncounterMessage messageEncounter;
	private float timeToWait;
	private int currentWave;
	private float TimeSinceLastWave = 0f;
	private bool gameOver = false;

	// Use this for initialization
	void Start () {
		for(int i = 0; i < wavesToStrikeWith.Length; i++)
		{
			// All waves start hidden; Update shows them one at a time.
			wavesToStrikeWith[i].SetActive(false);
		}
		currentWave = 0;
		// For example, with the 5 to 8 range the first wave comes 5 to 8 seconds after the
		// encounter starts.
		timeToWait = Random.Range(randomTimeMin, randomTimeMax);
	}
	
	// Update is called once per frame
	void Update () {
		if (encounterBegun) {
			if (!gameOver) {
				// TimeSinceLastWave holds the time of the last launch, or of the encounter's start, not an
				// elapsed time.
				if (Time.time - TimeSinceLastWave > timeToWait) {
					var currentWaveGO = wavesToStrikeWith [currentWave];
					currentWaveGO.GetComponent<Wave>().dealtDamage = false;
					currentWaveGO.transform.position = startPosition;
					currentWaveGO.SetActive (true);
					currentWave++;
					TimeSinceLastWave = Time.time;
					timeToWait = Random.Range (randomTimeMin, randomTimeMax);	// Sets a new random time to wait based on number.
					// After the last wave, timeToWait is reused to hold the time the storm ended.
					if (currentWave == wavesToStrikeWith.Length) {
						timeToWait = Time.time;
						gameOver = true;
					}
				}
			} else {
				messageEncounter.ShowSceneWithText("You and your crew have successfully managed to survive through the storm, although you may be worse for wear!");
				// Measured from the last wave's launch, so the message shows for about 20 seconds.
				if (Time.time - timeToWait > 20) {		// Waits until 20 seconds have passed, and returns the player to the other scene.
					SceneManager.LoadScene("BookScene");
				}
			}
		} else {
			TimeSinceLastWave = Time.time;
		}
	}

}
