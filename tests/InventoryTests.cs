/*
 * Checks the inventory by playing the GameScene through Play's helpers: looting items into slots,
 * a full inventory, the item window and its Use button, and using and dropping items. Scene
 * objects are reached with GameObject.Find, which returns the first active object of that name in
 * creation order.
 */
using UnityEngine;
using Xunit;

public class InventoryTests : Play {

	[Fact]
	public void ItemInRangeIsLootedIntoTheFirstFreeSlot () {
		// Two ShipParts exist. The engine part at x 20 is created first, so Goto lands beside it
		// at x 21.
		scene.Goto ("ShipPart");
		scene.Wait (1f);
		Assert.Equal (1, Shown ("info_item_found"));
		Press ("loot");
		Assert.Equal ("shipPartEngine . . .", Row (0));
		Assert.Contains (Text ("picked_up") + "Ship part Engine", scene.consoleText.text);
		Assert.False (scene.lootButton.activeSelf);
		scene.Goto ("FuelCanister");
		scene.Wait (1f);
		Assert.True (scene.lootButton.activeSelf);
		// Camp sits at the origin, 20 units from the nearest item, so nothing is in range there.
		scene.Goto ("Camp");
		scene.Wait (1f);
		Assert.False (scene.lootButton.activeSelf);
		scene.Goto ("FuelCanister");
		scene.Wait (1f);
		Assert.Equal (2, Shown ("info_fuel_found"));
	}

	[Fact]
	public void LootTakesTheOldestItemInRange () {
		Loot ("ShipPart");
		scene.Goto ("Artifact");
		scene.Wait (0.5f);
		Open (0, 0);
		Press ("drop");
		Press ("loot");
		Assert.Equal ("artifact . . .", Row (0));
	}

	[Fact]
	public void FullInventoryLeavesTheItemInTheWorld () {
		GameObject fuel = GameObject.Find ("FuelCanister");
		// Sixteen clones plus the original make 17 canisters on one spot. The holder has 16 slots,
		// so one press finds no free slot.
		for (int i = 0; i < 16; i++) {
			Object.Instantiate (fuel, fuel.transform.position, Quaternion.identity);
		}
		scene.Goto ("FuelCanister");
		scene.Wait (0.25f);
		for (int i = 0; i < 17; i++) {
			Press ("loot");
		}
		Assert.DoesNotContain (".", scene.Slots ());
		Assert.NotNull (GameObject.Find ("FuelCanister(Clone)"));
		Assert.True (scene.lootButton.activeSelf);
		Loot ("OxygenCanister(Clone)");
		Assert.False (Inventory.HasOxygenInInventory ());
	}

	[Fact]
	public void InventoryWindowShowsTheItemAndWhetherItCanBeUsed () {
		Assert.False (scene.inventory.activeSelf);
		Assert.Equal (16, scene.holder.childCount);
		Loot ("TrapPlacer");
		Press ("inventory");
		Assert.True (scene.inventory.activeSelf);
		Open (0, 1);
		// Slot (0,1) is empty, so tapping it opens no item info.
		Assert.False (scene.itemInfo.activeSelf);
		Open (0, 0);
		Assert.Equal (Text ("trap_p"), scene.itemName.text);
		Assert.Equal (Text ("trap_p_d"), scene.itemDescription.text);
		Assert.True (scene.buttons ["use"].interactable);
		Press ("cancel");
		Assert.False (scene.itemInfo.activeSelf);
		scene.gameManager.playerstate = "driving";
		Open (0, 0);
		Assert.False (scene.buttons ["use"].interactable);
		Open (0, 1);
		Assert.False (scene.itemInfo.activeSelf);
		Open (0, 0);
		Press ("close");
		Assert.False (scene.itemInfo.activeSelf);
		// Sixty seconds at 0.125 s a frame is 480 frames.
		scene.Wait (60f);
		Assert.Equal (1, Shown ("place_traps"));
		Press ("inventory");
		Assert.False (scene.inventory.activeSelf);
	}

	[Fact]
	public void UsedItemsActAndLeaveTheirSlotUnusedOnesStay () {
		Loot ("OxygenCanister(Clone)");
		Loot ("Artifact");
		Loot ("TrapPlacer");
		Loot ("FuelCanister");
		scene.Wait (30f);
		Open (0, 0);
		Press ("use");
		Assert.Equal (1f, scene.oxygenBar.fillAmount, 2);
		Assert.False (Inventory.HasOxygenInInventory ());
		Open (0, 1);
		Press ("use");
		Assert.Equal ("Artifacts (1 / 1)", scene.missionTexts [1].text);
		Open (0, 2);
		Press ("use");
		Open (0, 3);
		Press ("use");
		// The used oxygen canister and artifact left their slots. No alien is near the fuel
		// canister, so the trap placer's Use returned false and it stays.
		Assert.Equal (". . trapPlacer fuel", Row (0));
		Assert.True (scene.itemInfo.activeSelf);
		// Goto puts the player at (1, 0, 40), beside the first pack at x 0 to 2. The second pack
		// stands 40 units farther, so three aliens are caught and three remain.
		scene.Goto ("Alien");
		Open (0, 2);
		Press ("use");
		Assert.Equal (". . . fuel", Row (0));
		Assert.Equal ("Catch 5 aliens (3 / 5)", scene.missionTexts [0].text);
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("Alien").Length);
		Assert.False (Inventory.HasTrapPlacers ());
	}

	[Fact]
	public void DroppedItemReturnsInFrontOfThePlayer () {
		Loot ("ShipPart");
		Open (0, 0);
		Press ("drop");
		// After Goto the player stands at x 21, and forward is (0, 0, 1), so the drop lands 3
		// units along z.
		Assert.Equal (new Vector3 (21f, 0f, 3f), GameObject.Find ("ShipPart").transform.position);
		Assert.Equal (". . . .", Row (0));
		Assert.False (Inventory.HasShipParts ());
		Press ("loot");
		Assert.Equal ("shipPartEngine . . .", Row (0));
		Assert.True (Inventory.HasShipParts ());
	}
}
