using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Declared as LoadCombat although kept in LoadStartMenu.cs; Unity requires the class and file
/// names to match for it to attach.
/// </summary>
public class LoadCombat : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

}
