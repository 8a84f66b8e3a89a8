/*
 * Drives a fresh GameScene through the Play helpers to check that the inventory and missions
 * windows exclude each other, that the mission texts count progress and survived minutes, and that
 * achievements reach the host log. It also scans every script under src for Get calls with a
 * literal key and requires text for each key.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class MissionsTests : Play {

	[Fact]
	public void OnlyOneWindowOpensAtATime () {
		Press ("inventory");
		Press ("missions");
		// With the inventory open, the missions button leaves the missions window shut.
		Assert.False (scene.missionsWindow.activeSelf);
		Press ("inventory");
		Press ("missions");
		// The second inventory press closed it, so missions can open now.
		Assert.True (scene.missionsWindow.activeSelf);
		Press ("inventory");
		// An open missions window likewise keeps the inventory from opening.
		Assert.False (scene.inventory.activeSelf);
		Press ("missions");
		Assert.False (scene.missionsWindow.activeSelf);
	}

	[Fact]
	public void MinuteSurvivedCountsAndTrapsAreRemindedOf () {
		Assert.Equal (new[] { "Catch 5 aliens (0 / 5)", "Artifacts (0 / 1)", "Survive (0 / 5)" }, scene.missionTexts.Select (text => text.text));
		Loot ("TrapPlacer");
		// Holding a TrapPlacer, one 60 s wait raises Survive to 1 and prints the find_traps line
		// exactly once.
		scene.Wait (60f);
		Assert.Equal ("Survive (1 / 5)", scene.missionTexts [2].text);
		Assert.Equal (1, Shown ("find_traps"));
	}

	[Fact]
	public void MissionsUnlockAchievementsAndSurviveStopsAtFive () {
		for (int i = 0; i < 3; i++) {
			Loot ("OxygenCanister(Clone)");
		}
		Loot ("TrapPlacer");
		Loot ("TrapPlacer");
		Loot ("Artifact");
		Assert.False (Missions.SecondaryObjectivesAchieved ());
		scene.Goto ("Alien");
		Open (0, 3);
		Press ("use");
		scene.Goto ("Alien");
		Open (1, 0);
		Press ("use");
		// Using two items, each near an alien, completes the first secondary objectives.
		Assert.True (Missions.SecondaryObjectivesAchieved ());
		Open (1, 1);
		Press ("use");
		Assert.False (Missions.SecondaryObjectivesAchievedAll ());
		Press ("inventory");
		scene.Wait (300f);
		Assert.True (Missions.SecondaryObjectivesAchievedAll ());
		// The tank empties in about two minutes, so fresh canisters are needed to live through the
		// second 300 s.
		for (int i = 0; i < 3; i++) {
			Loot ("OxygenCanister(Clone)");
		}
		scene.Wait (300f);
		// After 600 s in all, the count stays capped at 5 / 5.
		Assert.Equal ("Survive (5 / 5)", scene.missionTexts [2].text);
		Assert.True (scene.missionTexts.All (text => text.color.Equals (scene.completedColor)));
		// The host log holds sign-in first, then each achievement at 100% in the order it was
		// reached.
		Assert.Equal (new[] { "Play Games activated", "signed in", "achievement ACHIEVEMENT_ID_5_ALIENS_TRAPPED 100%",
			"achievement ACHIEVEMENT_ID_ALIEN_ARTEFACT 100%", "achievement ACHIEVEMENT_ID_SURVIVOR 100%",
			"achievement ACHIEVEMENT_ID_SURVIVOR_10_MINUTES 100%" }, UnityEngine.Host.asked);
	}

	[Fact]
	public void DisableButtonTurnsItselfOff () {
		Press ("disable");
		// Click reports false once the button has turned itself off.
		Assert.False (scene.Click (scene.buttons ["disable"]));
	}

	[Fact]
	public void EveryTextTheScriptsAskForIsInTheStringsFile () {
		// The test binary sits four directories below the project root that holds src.
		string src = Path.Combine (AppContext.BaseDirectory, "../../../../src");
		// The pattern matches both Get("key") and Get ("key"), capturing the word-character key.
		string[] keys = Directory.GetFiles (src, "*.cs").SelectMany (file => Regex.Matches (File.ReadAllText (file), "Get ?\\(\"(\\w+)\"\\)"))
			.Select (match => match.Groups [1].Value).ToArray ();
		// Confirms the pattern finds at least one known key.
		Assert.Contains ("sec_textNo", keys);
		Assert.All (keys, key => Assert.NotEmpty (Text (key)));
	}
}
