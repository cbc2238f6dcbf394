using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

/// <summary>
/// enID is 1-based, because EncounterMessage reads child enID - 1.
/// </summary>
public class EncounterDetails : MonoBehaviour {

	public bool visited = false; //flag for if it has been visited
	public EncounterTypes type; //Type of encounter
	public int enID; //ID of the encounter (for XML getting purposes)
	public Button[] neighbours; //array of surrounding button

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
}
