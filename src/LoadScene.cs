using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Xml;

/// <summary>
/// Survives scene loads so the same object can keep or stop music across scenes.
/// </summary>
public class LoadScene : MonoBehaviour {

	public EncounterDetails details;
	public EventSystem system;
	public AudioSource audio;			// Plays music between scenes.
	public bool killMusic;

	// Use this for initialization
	void Start () {
		// Without this the object would be destroyed by the LoadScene call it makes itself.
		DontDestroyOnLoad (gameObject);
	}

	/*
	* OnClick() will hold the data regarding any encounters the
	*	player encounters on the world map. They form the buttons
	*	that advance the player to a new scene.
	*/
	public void OnClick(EncounterDetails sender){
		// LoadTheScene reads the type from this field, so it must be set before that call.
		details = sender;
		var xml = new XmlDocument ();
		xml.Load ("Assets/Script Resources/Encounters.xml");
		audio = gameObject.GetComponent<AudioSource> ();
		if (audio.isPlaying) {
			audio.Stop ();
		}
		// The node is looked up by enID but not used yet; the scene choice depends only on
		// details.type.
		var node = xml.SelectSingleNode ("//encounters/encounterType/encounter[@enID=\"" + details.enID + "\"]");	// For use later on when we
		// need more info for a specific
		// encounter.
		LoadTheScene ();
	} // eo method OnClick
		
	void Update(){
		// Lets another object stop the music by setting a flag rather than calling in directly.
		if (killMusic) {
			audio.Stop ();
			killMusic = false;
		}
	} // eo Update

	/// <summary>
	/// Adventure, Port and Treasure all share BaseLevel; any other type loads nothing.
	/// </summary>
	public void LoadTheScene(){
		switch (details.type) {
		case EncounterTypes.Adventure:
			SceneManager.LoadScene ("BaseLevel");
			break;
		case EncounterTypes.Combat:
			SceneManager.LoadScene ("CombatScene");
			break;
		case EncounterTypes.Port:
			SceneManager.LoadScene ("BaseLevel");
			break;
		case EncounterTypes.Storm:
			SceneManager.LoadScene ("WaveScene");
			break;
		case EncounterTypes.Treasure:
			SceneManager.LoadScene ("BaseLevel");
			break;
		}
	}

} // eo class LoadScene
