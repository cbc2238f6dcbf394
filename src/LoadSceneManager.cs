using UnityEngine;
using UnityEngine.SceneManagement;
using System.Xml.Serialization;

/// <summary>
/// Scene manager placeholder with no behaviour yet.
/// </summary>
public class LoadSceneManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}



}
