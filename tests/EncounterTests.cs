using UnityEngine;
using UnityEngine.UI;
using Xunit;

//the stand-in's world is shared
[assembly: CollectionBehavior (DisableTestParallelization = true)]

//jobs 1 to 6: start screen, map, encounter panel, battle, storm, ocean
public class EncounterTests {
	const float Step = Scenes.Step;
	PlayerShip player;
	HostileShip hostile;

	void Battle () {
		Scenes.Start ();
		Scenes.Pick (EncounterTypes.Combat, 1);
		player = Scenes.player;
		hostile = Scenes.hostile;
	}

	//true once BookScene has loaded; until then the panel shows message
	static bool BackAtMap (string message) {
		if (Host.Scene == "BookScene") {
			return true;
		}
		Assert.True (Scenes.panel.gameObject.activeSelf);
		Assert.Equal (message, Scenes.panel.text.text);
		return false;
	}

	[Theory]
	[InlineData (EncounterTypes.Combat, "CombatScene")]
	[InlineData (EncounterTypes.Storm, "WaveScene")]
	[InlineData (EncounterTypes.Adventure, "BaseLevel")]
	public void StartThenMapClickLoadsTheEncountersScene (EncounterTypes type, string scene) {
		Scenes.Start ();
		Assert.Equal ("BookScene", Host.Scene);
		LoadScene loader = Scenes.loader;
		AudioSource music = loader.GetComponent<AudioSource> ();
		Assert.True (music.isPlaying);
		Scenes.Pick (type, 1);
		Assert.Equal (scene, Host.Scene);
		Assert.False (music.isPlaying);
		// The loader found by tag after the load is BookScene's, so its object outlived the scene
		// change.
		Assert.Same (loader, GameObject.FindWithTag ("SceneManager").GetComponent<LoadScene> ());
		music.Play ();
		loader.killMusic = true;
		// With killMusic set, one frame stops music that was playing again.
		Host.Frame (Step);
		Assert.False (music.isPlaying);
	}

	[Fact]
	public void PanelShowsTheEncounterThenTheChosenOutcome () {
		Scenes.Start ();
		Scenes.Pick (EncounterTypes.Combat, 2);
		// Pick's last frame built the scene; this frame runs the panel's Start, which fills its
		// text and buttons.
		Host.Frame (Step);
		EncounterMessage panel = Scenes.panel;
		Assert.Equal ("A navy frigate orders you to heave to.", panel.text.text);
		Button[] buttons = panel.GetComponentsInChildren<Button> ();
		Assert.Equal (new[] { "Fight", "Bluff" }, System.Array.ConvertAll (buttons, b => b.GetComponentInChildren<Text> ().text));
		buttons [1].onClick.Invoke ();
		Assert.Equal ("The captain sees through your papers and opens fire!", panel.text.text);
		// The chosen option's buttons are gone while its outcome shows.
		Assert.Empty (panel.GetComponentsInChildren<Button> ());
		float chosen = Time.time;
		Assert.True (Host.RunUntil (() => !panel.gameObject.activeSelf, 4));
		// The panel hides about 3 seconds after the choice.
		Assert.InRange (Time.time - chosen, 3, 3 + 2 * Step);
		Assert.True (Scenes.manager.encounterBegun);
	}

	[Fact]
	public void BattleWonSinksTheHostileAndReturnsToTheMap () {
		Battle ();
		player.baseAccuracy = 100;
		player.cannonDamage = 1000;
		hostile.baseAccuracy = 0;
		// Sails are raised both as maximum and as current value. The current value is not public,
		// so it is set by reflection.
		hostile.maxSailHealth = 1e9f;
		Host.Set (hostile, "sailHealth", 1e9f);
		// The speeds are equal here; in the evasion test, a faster player makes the hostile's x
		// fall.
		Host.Set (player, "curSpeed", hostile.GetCurSpeed ());
		Scenes.Choose (1);
		Assert.True (Host.RunUntil (() => hostile.GetHullHealth () <= 0, 60));
		// Runs one more frame after the hull reaches 0, before watching the hostile sink.
		Host.Frame (Step);
		float sunk = 0;
		Assert.True (Host.RunUntil (() => {
			// Sinking counts from the frame the hostile first drops below y -20. The win message
			// then shows for 20 seconds before the map loads.
			if (sunk == 0 && hostile.transform.position.y < -20) {
				sunk = Time.time;
			}
			return BackAtMap ("You have succesfully your foes, and live to fight another day!");
		}, 100));
		Assert.InRange (sunk, 1, Time.time - 20);
		Assert.InRange (Time.time - sunk, 20, 20 + 2 * Step);
	}

	[Fact]
	public void BattleEvadedShowsItsMessageForTwentySeconds () {
		Battle ();
		player.baseAccuracy = 0;
		hostile.baseAccuracy = 0;
		// At speed 40 against the hostile's 7, the hostile's x falls from 40 until it reaches -35.
		Host.Set (player, "curSpeed", 40f);
		Scenes.Choose (1);
		Assert.True (Host.RunUntil (() => hostile.transform.position.x <= -35, 30));
		Host.Frame (Step);
		float shown = Time.time;
		Assert.True (Host.RunUntil (() => BackAtMap ("You have succesfully evaded capture, and live to fight another day!"), 30));
		Assert.InRange (Time.time - shown, 20, 20 + 2 * Step);
		// Neither side can hit, so the hull is still full.
		Assert.Equal (100, player.GetHullHealth ());
	}

	[Fact]
	public void DealDamageHitsHullOrHalfOnSails () {
		Battle ();
		player.baseAccuracy = 0;
		for (int i = 0; i < 20; i++) {
			player.DealDamage ();
		}
		// At accuracy 0, all 20 shots miss, so hull and speed are unchanged.
		Assert.Equal (60, hostile.GetHullHealth ());
		Assert.Equal (hostile.baseSpeed, hostile.GetCurSpeed ());
		player.baseAccuracy = 100;
		player.cannonDamage = 4;
		for (int i = 0; i < 20; i++) {
			player.DealDamage ();
		}
		// At accuracy 100, every shot hits. A hull hit takes 4, any other hit takes half, 2, from
		// the 40 sails, and speed scales with the sails left. With 12 hull hits, the hull is 60 -
		// 48 = 12, the other 8 hits take 16 sails leaving 24, and speed is 7 * 24 / 40 = 4.2.
		int hullHits = (int)(60 - hostile.GetHullHealth ()) / 4;
		Assert.Equal (60 - 4 * hullHits, hostile.GetHullHealth ());
		Assert.InRange (hullHits, 1, 19);
		Assert.Equal (hostile.baseSpeed * (40 - 2 * (20 - hullHits)) / 40, hostile.GetCurSpeed (), 3);
	}

	[Fact]
	public void StormHitsOncePerWaveThenReturnsToTheMap () {
		Scenes.Start ();
		Scenes.Pick (EncounterTypes.Storm, 1);
		player = Scenes.player;
		GameObject[] waves = ((WaveController)Scenes.manager).wavesToStrikeWith;
		foreach (GameObject wave in waves) {
			// Fixing wave damage at 10 makes the final hull 100 - 10 * 3 = 70.
			wave.GetComponent<Wave> ().randMinDamage = wave.GetComponent<Wave> ().randMaxDamage = 10;
		}
		Host.RunUntil (() => false, 5);
		Scenes.Choose (1);
		Assert.True (Host.RunUntil (() => Scenes.manager.encounterBegun, 4));
		float begun = Time.time;
		Assert.True (Host.RunUntil (() => waves [0].activeSelf, 9));
		// The first wave comes 5 to 8 seconds after the encounter begins.
		Assert.InRange (Time.time - begun, 5, 8 + 2 * Step);
		Assert.True (Host.RunUntil (() => waves [waves.Length - 1].activeSelf, 40));
		float launched = Time.time;
		Host.Frame (Step);
		Assert.True (Host.RunUntil (() => BackAtMap ("You and your crew have successfully managed to survive through the storm, although you may be worse for wear!"), 30));
		// The survival message shows for 20 seconds after the last wave launches.
		Assert.InRange (Time.time - launched, 20, 20 + 2 * Step);
		Assert.Equal (100 - 10 * waves.Length, player.GetHullHealth ());
	}

	[Fact]
	public void OceanPiecesBobOrSway () {
		// Only Host.Reset runs here, with no scene, so the pieces are bare objects.
		Host.Reset ();
		OceanWaves bob = new GameObject ("Bob").AddComponent<OceanWaves> ();
		OceanWaves sway = new GameObject ("Sway").AddComponent<OceanWaves> ();
		bob.Foreground = true;
		bob.CurveSpeed = sway.CurveSpeed = 2;
		bob.WaveAggression = sway.WaveAggression = 3;
		Host.Frame (0.5f);
		// After one 0.5-second frame, the offset is Sin (0.5 * 2) * 3 * 0.5, about 1.26. The
		// foreground piece moves up by it, and the other piece moves sideways.
		float offset = Mathf.Sin (0.5f * 2) * 3 * 0.5f;
		Assert.Equal (new Vector3 (0, offset, 0), bob.transform.position);
		Assert.Equal (new Vector3 (offset, 0, 0), sway.transform.position);
	}
}
