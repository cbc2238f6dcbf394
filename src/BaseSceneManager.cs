using UnityEngine;

/// <summary>
/// Base of each scene's manager: its encounter begins once the encounter panel hides.
/// </summary>
public class BaseSceneManager : MonoBehaviour {

	public bool encounterBegun = false; //set by EncounterMessage
}
