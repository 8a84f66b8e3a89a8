using System;
using UnityEngine;
using Xunit;

// The scripts keep state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a new game scene, the one the start builds, with the player's taps.
/// </summary>
public abstract class Play {

	protected readonly GameScene scene = new GameScene (line => {});

	protected InventoryManager Inventory {
		get { return scene.inventory.GetComponent<InventoryManager> (); }
	}

	protected MissionsManager Missions {
		get { return GameObject.Find ("MissionsManager").GetComponent<MissionsManager> (); }
	}

	protected void Press (string button) {
		Assert.True (scene.Click (scene.buttons [button]));
	}

	protected void Loot (string name) {
		Assert.True (scene.Goto (name));
		scene.Wait (0.25f);
		Press ("loot");
	}

	/// <summary>
	/// Opens the inventory if it is closed and presses the slot.
	/// </summary>
	protected void Open (int row, int column) {
		if (!scene.inventory.activeSelf) {
			Press ("inventory");
		}
		Assert.True (scene.Click (scene.Slot (row, column)));
	}

	protected string Row (int row) {
		return scene.Slots ().Split ('\n') [row];
	}

	protected static string Text (string key) {
		return LanguageManager.instance.Get (key);
	}

	/// <summary>
	/// How many times the console showed the text of key.
	/// </summary>
	protected int Shown (string key) {
		return Array.FindAll (scene.consoleText.text.Split ('\n'), line => line == Text (key)).Length;
	}

	protected int Asked (string what) {
		return Host.asked.FindAll (asked => asked == what).Count;
	}
}
