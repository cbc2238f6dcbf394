using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;
using System.Xml;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;


//controls scene and list of ship buttons
public class EncounterMessage : MonoBehaviour 
{
	//struct to hold description for a button prefab
	public struct buttonData
	{
		public string name;
		public string text;
		public string outcomeText; 
		public int outcomeCode;
	}

	public Text text; //text mesh to display
	public RectTransform panelTransform; //Canvas
	public Button baseButton; //button prefab


	private EncounterDetails details; //Details of encounter

	public LoadScene sceneLoader; //LoadScene Script reference

	public GameObject sceneManager; //Scene manager gameObject

	private bool killForm = false; //flag for ossilation

	private float curTime; //time tracker to wait

	/// <summary>
	/// Replaced by the encounter's options node in AddButtons.
	/// </summary>
	public XmlNode options = new XmlDocument(); //xlm of button amounts
	public Dictionary<string, buttonData> dataOfButtons = new Dictionary<string, buttonData>();//Matching buttons to data upon instantiation


	// Use this for initialization
	void Start () 
	{
		//get encounter details
		GameObject sceneLoad = GameObject.FindWithTag ("SceneManager");
		// Needs an object tagged SceneManager with a LoadScene whose details are set before this
		// Start runs.
		details = sceneLoad.GetComponent<LoadScene> ().details;


		XmlDocument xmlDoc = new XmlDocument();//create new object
		// The file is read from a path relative to the working directory.
		xmlDoc.Load ("Assets/Script Resources/Encounters.xml"); //get file in res

		XmlNode xLText = GetEncounterMessage (xmlDoc);

		//set option for buttons
		AddButtons (xLText);
	}

	// Update is called once per frame
	void Update () 
	{
		//if killform flag is on the replace the encounter with the actual map
		if( killForm ){
			// After a choice the outcome text stays for 3 seconds, then the panel hides and combat
			// begins.
			if (Time.time - curTime > 3) {
				gameObject.SetActive (false);
				sceneManager.GetComponent<BaseSceneManager> ().encounterBegun = true;
				killForm = false;
			}
		}
	}

	//Show child with a message on over load
	public void ShowSceneWithText(string passedMessage){
		gameObject.SetActive (true);
		text.text = passedMessage;
	}

	//updates the canvas to the right amounts of buttons
	private void AddButtons(XmlNode encounterNode)
	{
		// The encounter's second child holds the options, with "amnt" giving the button count.
		// Each option has its label at child 0, its outcome at child 1 and an opId attribute, and
		// amnt must not exceed the option count.
		options = encounterNode.ChildNodes [1];

		//number of times we want a button instantiated
		int Amount = int.Parse(options.Attributes["amnt"].Value); 

		//Create an utility class to return as the key's value in the dictionary
		//this holds all the relevant data

		for (int I = 0; I < Amount; I++)
		{
			//creates new button in each iteration
			Button clone = Instantiate(baseButton, panelTransform);

			//This class will be used to pass info to our function
			//as we are not using a static class we have to create the class explicity
			buttonData givenText = new buttonData();

			//assing values
			givenText.name = "Button" + I.ToString();
			// The name doubles as the dictionary key, so running this twice on the same dictionary
			// throws on duplicate keys.
			clone.name = givenText.name;

			givenText.text =  options.ChildNodes [I].ChildNodes [0].InnerText;
			clone.GetComponentInChildren<Text> ().text	= givenText.text;

			givenText.outcomeText = options.ChildNodes [I].ChildNodes [1].InnerText;
			givenText.outcomeCode = int.Parse(options.ChildNodes [I].Attributes["opId"].Value);

			//add it to our dictionary with the button as the KEY
			//this is for easy access to set our values
			dataOfButtons.Add(givenText.name, givenText);

			//Here we pass the ClickEvent assigned to the button and add an Eventlistener to it
			//we then pass the name of the button
			//This means that we are passing the name to the function
			//so we can get the text

			clone.onClick.AddListener (() => {
				// clone is declared inside the loop, so each listener reports its own button.
				TaskOnClick(clone.name);
			}
			);
		}
	}

	private XmlNode GetEncounterMessage( XmlDocument xmlDoc){
		// details.type is matched by its enum name as a string.
		XmlNode foundNode = xmlDoc.SelectSingleNode ("//encounters/encounterType[@type=\"" + details.type + "\"]"); //find node with type

		int encounters = int.Parse (foundNode.Attributes ["count"].Value);

		// Child 0 of the encounter is its message text; enID 1 selects the first encounter.
		XmlNode returnNode = foundNode.ChildNodes[details.enID - 1];

		// Appends to whatever the Text already holds.
		text.text += returnNode.ChildNodes [0].InnerText;

		return returnNode;
	}

	//passed button name
	private void TaskOnClick(string name)
	{
		// An unknown name leaves the default struct, so outcomeText becomes null.
		buttonData givenText = new buttonData();
		//our class for passing data
		//We know our button name so we can pass it to the dictionary to find the value
		//associated with the button name
		dataOfButtons.TryGetValue(name, out givenText);
		text.text = givenText.outcomeText;

		//once we have the data we can now Destroy the stale buttons
		//some tutorials dont get a reference to the GameObjects in the ONCLICK EVENT
		//or they attempt to destory by name by passing it as a string
		//This is error inducing there is a better way
		//Lets get a list of all our current instatiated buttons
		Button[] buttonsToDestory = GetComponentsInChildren<Button>();
		//using a for loop Destory everything in the return button array
		for(int I = buttonsToDestory.Length-1; I >=0; I--)
		{
			// Removes every Button under this object, not only the cloned choices.
			Destroy(buttonsToDestory[I].gameObject);
		}

		// Starts the 3-second countdown checked in Update.
		killForm = true;
		curTime = Time.time;
	}

}
