using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartScreen : MonoBehaviour{

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Sends the player to the story screen.
	/// </summary>
	public void StartGame(){	// Assignable to buttons, no need for implementation at the moment.
		SceneManager.LoadScene ("BookScene");
	}
}
