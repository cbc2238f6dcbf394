/*
 * Tests the example's ship level: room lookups through GameController, paths between decks, crew
 * moving on clicks or on a job, and the deck cannons' shot interval. Each test gets a new
 * instance, whose constructor starts the game, picks the first Port encounter and runs one more
 * frame, so the scene's objects have had Start. Walk runs frames until the crew's path is used up
 * and reports which of its nodes the crew stood on.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

//jobs 7 to 10: the ship's rooms, paths, crew and deck cannons, in the example's BaseLevel
public class RoomTests {
	GameController game;
	Crew crew;

	public RoomTests () {
		Scenes.Start ();
		Scenes.Pick (EncounterTypes.Port, 1);
		Host.Frame (Scenes.Step);
		game = Scenes.game;
		crew = Scenes.crew;
	}

	BaseRoom Room (string name) {
		return game.GetRoomByName (name);
	}

	//walks until the path ends, returning the nodes stood on
	List<Transform> Walk () {
		List<Transform> nodes = new List<Transform> (crew.pathNodes), reached = new List<Transform> ();
		Assert.True (Host.RunUntil (() => {
			// A node counts once, when the crew's position is within Vector3's tolerance of it.
			reached.AddRange (nodes.Where (n => n.position == crew.transform.position).Except (reached));
			return crew.pathNodes.Count == 0;
		}, 30));
		return reached;
	}

	[Fact]
	public void LooksUpRooms () {
		BaseRoom medical = Room ("Medical");
		Assert.IsType<MedicalRoom> (medical);
		Job job = game.GetJobByRoomName ("Medical");
		Assert.IsType<MedicalJob> (job);
		Assert.Same (medical, game.GetRoomByJob (job));
		Assert.Same (medical, game.GetRoomAndJobByRoomName ("Medical").Room);
		Assert.Same (medical.transform, game.GetRoomTransformByRoomName ("Medical"));
		// (4, -8) lies in Deck, which spans x -5 to 5 and y -9 to -3.
		Assert.Same (Room ("Deck"), game.DetectRoom (new Vector3 (4, -8, 0)));
		List<BaseRoom> rooms = new List<BaseRoom> ();
		for (IEnumerator<BaseRoom> all = game.GetRooms (); all.MoveNext ();) {
			rooms.Add (all.Current);
		}
		Assert.Equal (new[] { "Captains", "Deck", "Helm", "Dorm", "Cargo", "Medical" }, rooms.Select (r => r.name));
		Room ("Helm").health = 50;
		Room ("Dorm").health = 20;
		// Dorm, with less health, comes first, although it is listed after Helm.
		Assert.Equal (new[] { Room ("Dorm"), Room ("Helm") }, game.GetDamagedRooms ());
	}

	[Fact]
	public void PathsCrossDecksByTheStairs () {
		// A path leaves out its start, ends at the target and crosses decks by Deck and Cargo, the
		// stairs rooms.
		Assert.Equal (new[] { Room ("Deck").transform, Room ("Cargo").transform, Room ("Medical").transform }, game.GetPath (Room ("Captains"), Room ("Medical")));
		Assert.Equal (new[] { Room ("Cargo").transform, Room ("Deck").transform, Room ("Helm").transform }, game.GetPath (Room ("Dorm"), Room ("Helm")));
	}

	[Fact]
	public void ClickedCrewWalksToTheClickedRoom () {
		// A room click with no crew selected sets no path.
		Host.Click (Room ("Medical").gameObject);
		Assert.Empty (crew.pathNodes);
		Host.Click (crew.gameObject);
		Assert.Same (crew, game.SelectedCrew);
		Host.Click (Room ("Medical").gameObject);
		Assert.Null (game.SelectedCrew);
		Host.Frame (Scenes.Step);
		// Clicking the crew once it has a path does not select it.
		Host.Click (crew.gameObject);
		Assert.Null (game.SelectedCrew);
		// The nodes stood on match Captains's stored path to Medical.
		Assert.Equal (Room ("Captains") ["Medical"], Walk ());
		Assert.Same (Room ("Medical"), game.DetectRoom (crew.transform.position));
	}

	[Fact]
	public void AssignedCrewWalksToTheJobsRoom () {
		Job job = game.GetJobByRoomName ("Medical");
		crew.AssignJob (job);
		Assert.Same (crew, job.worker);
		Walk ();
		Assert.Same (Room ("Medical"), game.DetectRoom (crew.transform.position));
		crew.RemoveJob ();
		Assert.Null (job.worker);
	}

	[Theory]
	[InlineData (1 / 60f)]
	[InlineData (1 / 20f)]
	public void DeckCannonsWaitTimeBetweenShots (float step) {
		DeckRoom deck = (DeckRoom)Room ("Deck");
		Assert.True (deck.FireCannon ());
		float fired = Time.time;
		// Firing is refused 0.15 seconds before the interval ends and allowed once it has passed,
		// at both frame lengths.
		Host.RunUntil (() => Time.time - fired >= deck.TimeBetweenShots - 0.15f, 10, step);
		Assert.False (deck.FireCannon ());
		Host.RunUntil (() => Time.time - fired >= deck.TimeBetweenShots, 1, step);
		Assert.True (deck.FireCannon ());
	}
}
