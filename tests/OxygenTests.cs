/*
 * Plays out the oxygen tank's drain in game time and checks the console warnings, canister
 * loading, and the end of the round. When the tank empties with no canister left, the tests check
 * the ordered host requests and the fade to the menu. A last test checks the supply ship's flight
 * and its canister drops.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OxygenTests : Play {

	[Fact]
	public void TankDrainsWarnsAndEndsTheRoundWithNoObjective () {
		scene.Wait (10f);
		// After 10 s the bar shows (120 - 10.125) / 120 ≈ 0.9156, checked to four decimals.
		Assert.Equal ((120f - 10.125f) / 120f, scene.oxygenBar.fillAmount, 4);
		scene.Wait (60f);
		Assert.Equal (1, Shown ("find_oxy"));
		// At 70 s only the find_oxy reminder has appeared.
		Assert.Equal (0, Shown ("low_oxy"));
		scene.Wait (30f);
		Assert.Equal (1, Shown ("low_oxy"));
		Assert.Equal (1, Shown ("critical_oxy"));
		scene.Wait (21f);
		// At 121 s the round ends with no objective met, so the ending is sec_textNo and no rating
		// pop-up is asked for.
		Assert.Equal (Text ("sec_textNo"), scene.endText.text);
		Assert.Equal (0, Asked ("rating pop-up"));
	}

	[Fact]
	public void BigDropWarnsCriticalFirst () {
		// A single 100 s frame crosses both thresholds at once, and critical must print before
		// low.
		Host.Frame (100f);
		scene.Wait (GameScene.frameTime);
		string[] lines = scene.consoleText.text.Split ('\n');
		Assert.Equal (new[] { Text ("critical_oxy"), Text ("low_oxy") }, lines.Where (line => line.StartsWith ("Oxygen")));
	}

	[Fact]
	public void EmptyTankLoadsTheFirstCanisterInGridOrderAndWarnsAgain () {
		Loot ("TrapPlacer");
		Loot ("OxygenCanister(Clone)");
		Loot ("OxygenCanister(Clone)");
		scene.Wait (120f);
		Assert.Equal (1, Shown ("oxy_load"));
		// Slots filled as trap, canister, canister. The first canister went into the tank, leaving
		// slot 1 empty.
		Assert.Equal ("trapPlacer . oxygen .", Row (0));
		Assert.True (scene.oxygenBar.fillAmount > 0.9f);
		Assert.False (scene.endText.IsActive ());
		scene.Wait (100f);
		// The refilled tank drains again and repeats both warnings.
		Assert.Equal (2, Shown ("low_oxy"));
		Assert.Equal (2, Shown ("critical_oxy"));
	}

	[Fact]
	public void EmptyTankWithNoCanisterFadesAndGoesToTheMenu () {
		Loot ("Artifact");
		Open (0, 0);
		Press ("use");
		scene.Wait (120f);
		Assert.Equal (1, Asked ("rating pop-up"));
		// The used Artifact counts as an objective, so the ending is sec_text.
		Assert.Equal (Text ("sec_text"), scene.endText.text);
		scene.Wait (2.5f);
		// Halfway through the fade, the black overlay is partly opaque and no ad has shown yet.
		Assert.InRange (scene.blackImage.color.a, 0.5f, 0.9f);
		Assert.Equal (0, Asked ("ad shown"));
		scene.Wait (5f);
		Assert.Equal (new[] { "rating pop-up", "ad shown", "scene loaded: menu" }, Host.asked.Skip (Host.asked.Count - 3));
		// After the menu loads, OxygenManager is gone but the GPGSManager instance survives.
		Assert.True (GameObject.Find ("OxygenManager") == null);
		Assert.True (GPGSManager.instance != null);
	}

	[Fact]
	public void SupplyShipDropsThreeCanistersEveryFiveMinutes () {
		float[] drop = GameObject.FindGameObjectsWithTag ("Oxygen").Select (canister => canister.transform.position.x).ToArray ();
		Assert.Equal (3, drop.Distinct ().Count ());
		// The ship starts at x -100, crosses 0 after 5 s, and leaves at 100 after another 10 s.
		Assert.Equal (-100f, scene.ship.transform.position.x);
		scene.Wait (5f);
		Assert.Equal (0f, scene.ship.transform.position.x, 3);
		for (int i = 0; i < 3; i++) {
			Loot ("OxygenCanister(Clone)");
		}
		scene.Wait (10f);
		Assert.Equal (100f, scene.ship.transform.position.x);
		scene.Wait (285f);
		// At 300 s a new drop again puts three canisters at distinct x while the ship flies in.
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("Oxygen").Select (canister => canister.transform.position.x).Distinct ().Count ());
		Assert.True (scene.ship.transform.position.x < 0f);
	}
}
