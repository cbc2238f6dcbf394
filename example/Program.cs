// The start: the host's part that Unity and a player would do. It builds the objects each scene
// holds (Unity's scenes are not written as files), clicks as a player would, and plays the game
// from the start screen, printing what the player sees.
// dotnet run --project example -- TYPE ENID OPTION [ROOM]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

//the scenes, built as they hold their objects
public static class Scenes {
	/// <summary>
	/// Seconds per frame that Frame passes to Host.Frame; the tests step by it too.
	/// </summary>
	public const float Step = 1 / 60f;
	/// <summary>
	/// The current scene's objects, kept where Frame, Main and the tests can reach them. Only
	/// panel, player and hostile are cleared before each scene builds, so loader, map, manager,
	/// game and crew keep their last values in scenes that do not set them.
	/// </summary>
	public static LoadScene loader;
	public static List<EncounterDetails> map;
	public static EncounterMessage panel;
	public static BaseSceneManager manager;
	public static PlayerShip player;
	public static HostileShip hostile;
	public static GameController game;
	public static Crew crew;
	/// <summary>
	/// The last line printed for each of the four parts (scene, panel, options, ships). All start
	/// null, so the first text for a part always prints.
	/// </summary>
	static string[] shown = new string [4];

	/// <summary>
	/// Wraps each scene's builder so that the panel and ships of the scene before are forgotten. A
	/// scene without ships, such as BookScene, thus stops Frame printing the ships line.
	/// </summary>
	static void Register (string scene, Action build) {
		Host.Register (scene, () => {
			panel = null;
			player = null;
			hostile = null;
			build ();
		});
	}

	//the start screen, its button clicked: BookScene loads
	public static void Start () {
		// The world is static and shared, so every start empties it and sets the clock to 0 before
		// registering the builders again.
		Host.Reset ();
		Register ("BookScene", BookScene);
		Register ("CombatScene", CombatScene);
		Register ("WaveScene", WaveScene);
		Register ("BaseLevel", BaseLevel);
		new GameObject ("StartScreen").AddComponent<StartScreen> ().StartGame ();
		// Host.Frame loads a requested scene only at the end of a frame, so this frame is what
		// builds BookScene.
		Frame ();
	}

	//the encounter's button on the map: its scene loads
	public static void Pick (EncounterTypes type, int enID) {
		// Host sends Start in the frame after an object is made, so this frame gives BookScene's
		// objects their Start before the click.
		Frame ();
		// First throws when no encounter in the XML has this type and enID.
		loader.OnClick (map.First (d => d.type == type && d.enID == enID));
		// The clicked encounter's scene loads at the end of this frame, and its objects get Start
		// only in the next one.
		Frame ();
	}

	//the option's button, once the panel has started and shows it
	public static void Choose (int option) {
		Frame ();
		// option counts from 1. Only buttons under the panel are found; the prefab button is not
		// parented to it, so it is not counted.
		panel.GetComponentsInChildren<Button> () [option - 1].onClick.Invoke ();
	}

	//one frame, then what changed on the screen
	public static void Frame () {
		Host.Frame (Step);
		Show (0, "[scene] " + Host.Scene);
		// The panel lines print only while the panel is shown and has text. Once it hides, they
		// stay as last printed.
		if (panel != null && panel.gameObject.activeSelf && panel.text.text != null) {
			Show (1, "[panel] " + panel.text.text);
			Show (2, "[options] " + string.Join (" | ", panel.GetComponentsInChildren<Button> ().Select (b => b.GetComponentInChildren<Text> ().text)));
		}
		if (player != null) {
			Show (3, "[ships] player hull " + player.GetHullHealth () + " speed " + player.GetCurSpeed () + (hostile == null ? "" : "; hostile hull " + hostile.GetHullHealth () + " speed " + hostile.GetCurSpeed ()));
		}
	}

	/// <summary>
	/// Prints a part only when its text differs from what was last printed for it, so a frame that
	/// changes nothing prints nothing.
	/// </summary>
	static void Show (int part, string now) {
		if (now != shown [part]) {
			Console.WriteLine (shown [part] = now);
		}
	}

	static T Add<T> (string name, string tag = "Untagged") where T : Component, new() {
		// AddComponent sends Awake and OnEnable at once, before the caller sets the component's
		// fields. Scripts therefore see those fields only from Start, in the next frame.
		return new GameObject (name) { tag = tag }.AddComponent<T> ();
	}

	static void BookScene () {
		loader = Add<LoadScene> ("LoadScene", "SceneManager");
		// Music starts playing here, and the first test checks that loading an encounter stops it.
		loader.gameObject.AddComponent<AudioSource> ().Play ();
		XmlDocument xml = new XmlDocument ();
		// This is a relative path, so the program must run from the folder that holds Assets.
		xml.Load ("Assets/Script Resources/Encounters.xml");
		map = xml.SelectNodes ("//encounter").Cast<XmlElement> ().Select (node => {
			EncounterDetails details = Add<EncounterDetails> ("Encounter");
			// An encounter's type comes from its parent element's type attribute and must name an
			// EncounterTypes member, or Enum.Parse throws. Its enID must be an integer.
			details.type = Enum.Parse<EncounterTypes> (((XmlElement)node.ParentNode).GetAttribute ("type"));
			details.enID = int.Parse (node.GetAttribute ("enID"));
			return details;
		}).ToList ();
	}

	static T Ship<T> (string name, float x, float hull, float sails, float speed, float damage, int accuracy, float cooldown) where T : Ship, new() {
		T ship = Add<T> (name);
		ship.transform.position = new Vector3 (x, 0, 0);
		ship.maxHullHealth = hull;
		ship.maxSailHealth = sails;
		ship.baseSpeed = speed;
		ship.cannonDamage = damage;
		ship.baseAccuracy = accuracy;
		ship.cannonCD = cooldown;
		// The current values are not public, so they are set by reflection, as a scene file would.
		// Each ship starts with full hull and sails at its base speed.
		Host.Set (ship, "hullHealth", hull);
		Host.Set (ship, "sailHealth", sails);
		Host.Set (ship, "curSpeed", speed);
		return ship;
	}

	static void CombatScene () {
		player = Ship<PlayerShip> ("PlayerShip", 0, 100, 60, 8, 20, 70, 2);
		player.curCannonCD = 2;
		hostile = Ship<HostileShip> ("HostileShip", 40, 60, 40, 7, 10, 50, 3);
		player.target = hostile;
		hostile.target = player;
		CombatSceneManager combat = Add<CombatSceneManager> ("CombatSceneManager");
		combat.playerShip = player.gameObject;
		combat.hostileShip = hostile.gameObject;
		combat.shipSpeed = -5;
		OceanWaves ocean = Add<OceanWaves> ("Ocean");
		ocean.CurveSpeed = 1;
		ocean.WaveAggression = 0.5f;
		combat.messageEncounter = Panel (combat);
	}

	static void WaveScene () {
		player = Ship<PlayerShip> ("PlayerShip", 0, 100, 60, 8, 20, 70, 2);
		WaveController storm = Add<WaveController> ("WaveController");
		storm.startPosition = new Vector3 (15, 0, 0);
		storm.wavesToStrikeWith = new GameObject [3];
		for (int i = 0; i < 3; i++) {
			Wave wave = Add<Wave> ("Wave" + i);
			wave.speed = 10;
			wave.randMinDamage = 5;
			wave.randMaxDamage = 15;
			wave.playerShip = player;
			wave.player = player.transform;
			storm.wavesToStrikeWith [i] = wave.gameObject;
		}
		storm.messageEncounter = Panel (storm);
	}

	static T Room<T> (string name, float x, int deck, bool stairs) where T : BaseRoom, new() {
		T room = Add<T> (name, "Room");
		// Rooms are 10 wide and 6 high, so the rooms of a deck touch side by side. Deck 1 lies at
		// y -6 (from -9 to -3) and deck 2 at y -12 (from -15 to -9); Captains spans x -15 to -5.
		room.transform.position = new Vector3 (x, deck * -6, 0);
		room.gameObject.AddComponent<Collider2D> ().size = new Vector2 (10, 6);
		room.deckLevel = deck;
		room.ContainsStairs = stairs;
		return room;
	}

	//two decks joined by the stairs in Deck and Cargo
	static void BaseLevel () {
		BaseRoom[] rooms = {
			Room<CaptainsRoom> ("Captains", -10, 1, false), Room<DeckRoom> ("Deck", 0, 1, true), Room<HelmRoom> ("Helm", 10, 1, false),
			Room<DormRoom> ("Dorm", -10, 2, false), Room<CargoRoom> ("Cargo", 0, 2, true), Room<MedicalRoom> ("Medical", 10, 2, false)
		};
		// rooms [5] is Medical, the one room given a job.
		rooms [5].gameObject.AddComponent<MedicalJob> ();
		game = Add<GameController> ("GameController", "GameController");
		foreach (BaseRoom room in rooms) {
			// Each room stores a path to every room, itself included, named by the end room.
			// GameController computes these paths, so it must exist first.
			room.paths = rooms.Select (to => new TransformPath { endNode = to.name, path = game.GetPath (room, to).ToArray () }).ToArray ();
		}
		crew = Add<Crew> ("Anne");
		crew.gameObject.AddComponent<CapsuleCollider> ();
		crew.pathNodes = new List<Transform> ();
		// The crew starts standing on Captains's position.
		crew.transform.position = rooms [0].transform.position;
		Panel (Add<BaseSceneManager> ("SceneManager"));
	}

	//the encounter panel: its text, the panel the option buttons go on, and their prefab
	static EncounterMessage Panel (BaseSceneManager sceneManager) {
		manager = sceneManager;
		panel = Add<EncounterMessage> ("EncounterPanel");
		panel.text = panel.gameObject.AddComponent<Text> ();
		panel.panelTransform = new GameObject ("Panel").AddComponent<RectTransform> ();
		// Buttons go under this panel, which sits under the encounter panel, so
		// GetComponentsInChildren on the encounter panel finds them.
		panel.panelTransform.SetParent (panel.transform);
		// The prefab stays outside the panel. Instantiate copies children, so a copy of it carries
		// its Label Text.
		panel.baseButton = new GameObject ("ButtonPrefab").AddComponent<Button> ();
		new GameObject ("Label").AddComponent<Text> ().transform.SetParent (panel.baseButton.transform);
		panel.sceneManager = sceneManager.gameObject;
		return panel;
	}
}

public static class Program {
	public static void Main (string[] args) {
		Scenes.Start ();
		// The arguments are TYPE, ENID and OPTION, then an optional ROOM; fewer than three throw.
		Scenes.Pick (Enum.Parse<EncounterTypes> (args [0]), int.Parse (args [1]));
		Scenes.Choose (int.Parse (args [2]));
		string room = args.Length > 3 ? args [3] : null;
		bool walking = false;
		// Runs until the encounter returns to BookScene or 300 seconds of game time pass.
		while (Time.time < 300 && Host.Scene != "BookScene") {
			Scenes.Frame ();
			// Once the encounter has begun, the crew is clicked, then the room. This happens a
			// single time, since room then becomes null.
			if (room != null && Scenes.manager.encounterBegun) {
				Host.Click (Scenes.crew.gameObject);
				Host.Click (Scenes.game.GetRoomByName (room).gameObject);
				room = null;
				walking = true;
			} else if (walking && Scenes.crew.pathNodes.Count == 0) {
				Console.WriteLine ("[crew] " + Scenes.crew.name + " stands in " + Scenes.game.DetectRoom (Scenes.crew.transform.position).name);
				walking = false;
			}
		}
	}
}
