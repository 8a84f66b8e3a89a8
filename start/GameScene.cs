using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game scene, built in code as the engine would load it from a scene file, with the player's
/// taps and moves on it. The start and the tests play this same scene.
/// </summary>
public class GameScene {

	public const float frameTime = 0.125f;

	public readonly Dictionary<string, Button> buttons = new Dictionary<string, Button> ();
	public readonly Color completedColor = new Color (0f, 1f, 0f, 1f);
	public GameObject player, inventory, itemInfo, missionsWindow, lootButton, ship;
	public GameManager gameManager;
	public Image oxygenBar, blackImage;
	public Text consoleText, itemName, itemDescription, endText;
	public Text[] missionTexts = new Text[3];
	public Transform holder;

	private Action<string> output;
	private int printedText, printedAsked;

	/// <summary>
	/// Builds the scene on an empty host and plays its first frame; output gets each console
	/// message and each thing the stand-ins were asked, as it comes.
	/// </summary>
	public GameScene (Action<string> output) {
		this.output = output;
		Host.Clear ();
		// Prefabs sit under an inactive object, out of the game, as assets do.
		GameObject assets = Make ("Assets");
		assets.SetActive (false);

		Make ("Camp");
		player = Make ("Player");
		player.tag = "Player";
		GameObject controller = Make ("GameController");
		controller.tag = "GameController";
		gameManager = controller.AddComponent<GameManager> ();
		GameObject console = Make ("Console");
		console.tag = "Console";
		consoleText = console.AddComponent<Text> ();
		ConsoleManager cm = Host.Set (console.AddComponent<ConsoleManager> (), "consoleText", consoleText);
		Host.Set (Make ("LanguageManager").AddComponent<LanguageManager> (), "stringsFile", Path.Combine (AppContext.BaseDirectory, "strings_en.txt"));
		Make ("GPGSManager").AddComponent<GPGSManager> ();

		// HUD
		oxygenBar = Make ("OxygenBar").AddComponent<Image> ();
		blackImage = Make ("BlackImage").AddComponent<Image> ();
		blackImage.gameObject.SetActive (false);
		endText = Make ("EndText").AddComponent<Text> ();
		endText.gameObject.SetActive (false);
		missionsWindow = Make ("MissionsWindow");
		missionsWindow.SetActive (false);
		for (int i = 0; i < missionTexts.Length; i++) {
			missionTexts [i] = Make ("MissionText", missionsWindow.transform).AddComponent<Text> ();
		}

		inventory = Make ("Inventory");
		inventory.tag = "Inventory";
		InventoryManager im = inventory.AddComponent<InventoryManager> ();
		holder = Make ("Holder", inventory.transform).transform;
		itemInfo = Make ("ItemInfo", inventory.transform);
		itemInfo.SetActive (false);
		Transform panel = Make ("Panel", itemInfo.transform).transform;
		itemName = Make ("ItemName", panel).AddComponent<Text> ();
		itemDescription = Make ("ItemDescription", panel).AddComponent<Text> ();
		AddButton ("use", Make ("UseButton", panel), im.Use);
		AddButton ("drop", Make ("DropButton", panel), im.Drop);
		AddButton ("cancel", Make ("CancelButton", panel), im.Cancel);
		AddButton ("close", Make ("CloseButton", panel), im.CloseItemInfo);
		AddButton ("inventory", Make ("InventoryButton"), im.OpenCloseInventory);

		MissionsManager mm = Make ("MissionsManager").AddComponent<MissionsManager> ();
		AddButton ("missions", Make ("MissionsButton"), mm.ToggleMissionWindow);
		lootButton = Make ("LootButton");
		AddButton ("loot", lootButton, lootButton.AddComponent<LootButton> ().RequestedLoot);
		GameObject disable = Make ("DisableButton");
		DisableButton disabler = disable.AddComponent<DisableButton> ();
		Host.Set (disabler, "button", AddButton ("disable", disable, disabler.OnClick));
		Host.Set (gameManager, "lootButton", lootButton);
		GuiOpener opener = Host.Set (Make ("GuiOpener").AddComponent<GuiOpener> (), "windows", new GameObject[] { inventory, missionsWindow });

		// The inventory's slot: a button with an Image and a child Image for the item's sprite.
		Sprite empty = Blank (".");
		GameObject slot = Make ("Slot", assets.transform);
		slot.AddComponent<Image> ();
		Make ("Icon", slot.transform).AddComponent<Image> ().sprite = empty;
		slot.AddComponent<Button> ().onClick.AddListener (slot.AddComponent<InventorySlotButton> ().SendIndices);

		Host.Set (im, "slotPrefab", slot, "itemInfo", itemInfo, "spriteDefault", empty, "player", player, "holder", holder,
			"infoObject", itemInfo, "opener", opener, "cm", cm, "gameManager", gameManager);
		Host.Set (mm, "aliensText", missionTexts [0], "artifactsText", missionTexts [1], "surviveText", missionTexts [2],
			"missionsWindow", missionsWindow, "opener", opener, "cm", cm, "completedColor", completedColor);
		Host.Set (Make ("OxygenManager").AddComponent<OxygenManager> (), "foregroundImage", oxygenBar, "im", im,
			"blackImage", blackImage, "endText", endText, "mm", mm);

		ship = Make ("SupplyShip", null, new Vector3 (-100f, 50f, 0f));
		KindSpaceShip kss = Host.Set (ship.AddComponent<KindSpaceShip> (), "point1", Make ("ShipStart", null, new Vector3 (-100f, 50f, 0f)).transform,
			"point2", Make ("ShipEnd", null, new Vector3 (100f, 50f, 0f)).transform);
		GameObject spawner = Make ("OxygenSpawner");
		for (int i = 1; i <= 4; i++) {
			Make ("SpawnPoint", spawner.transform, new Vector3 (-20f * i, 0f, 0f));
		}
		GameObject canister = Item ("OxygenCanister", "oxygen", assets.transform, Vector3.zero);
		// Tagged only so that Show can list the canisters in the world.
		canister.tag = "Oxygen";
		Host.Set (spawner.AddComponent<OxygenSpawner> (), "oxygenCanister", canister, "kss", kss);

		// The world: items along the x axis, far enough apart to be in range one at a time, and
		// two packs of aliens.
		string[] items = { "ShipPart", "shipPartEngine", "ShipPart", "shipPartWing", "FuelCanister", "fuel",
			"Artifact", "artifact", "TrapPlacer", "trapPlacer", "TrapPlacer", "trapPlacer" };
		for (int i = 0; i < items.Length; i += 2) {
			Item (items [i], items [i + 1], null, new Vector3 (20f + 10f * i, 0f, 0f));
		}
		for (int i = 0; i < 6; i++) {
			Make ("Alien", null, new Vector3 (i % 3, 0f, 40f + 40f * (i / 3))).tag = "Alien";
		}
		Wait (frameTime);
	}

	private static GameObject Make (string name, Transform parent = null, Vector3 position = default(Vector3)) {
		GameObject go = new GameObject (name);
		go.transform.SetParent (parent);
		go.transform.position = position;
		return go;
	}

	private static Sprite Blank (string name) {
		Sprite sprite = new Sprite ();
		sprite.name = name;
		return sprite;
	}

	private static GameObject Item (string name, string type, Transform parent, Vector3 position) {
		PickableItem pi = Make (name, parent, position).AddComponent<PickableItem> ();
		pi.type = type;
		pi.inventorySprite = Blank (type);
		return pi.gameObject;
	}

	private Button AddButton (string key, GameObject go, UnityAction onClick) {
		Button button = go.AddComponent<Button> ();
		button.onClick.AddListener (onClick);
		buttons [key] = button;
		return button;
	}

	public bool MenuLoaded {
		get { return Host.asked.Contains ("scene loaded: menu"); }
	}

	/// <summary>
	/// Plays seconds of frames, or less if the menu is loaded.
	/// </summary>
	public void Wait (float seconds) {
		for (int frame = 0; frame < Math.Round (seconds / frameTime) && !MenuLoaded; frame++) {
			Host.Frame (frameTime);
			string text = consoleText.text;
			if (text.Length > printedText) {
				output (text.Substring (printedText).TrimEnd ('\n'));
				printedText = text.Length;
			}
			while (printedAsked < Host.asked.Count) {
				output ("[" + Host.asked [printedAsked++] + "]");
			}
		}
	}

	/// <summary>
	/// Puts the player beside the first active object of that name; false if there is none.
	/// </summary>
	public bool Goto (string name) {
		GameObject target = GameObject.Find (name);
		if (target != null) {
			player.transform.position = target.transform.position + new Vector3 (1f, 0f, 0f);
		}
		return target != null;
	}

	public Button Slot (int row, int column) {
		return holder.GetChild (row * 4 + column).GetComponent<Button> ();
	}

	/// <summary>
	/// The player's tap, handled within a frame; false if the button can't be pressed now.
	/// </summary>
	public bool Click (Button button) {
		bool reached = Host.Click (button);
		Wait (frameTime);
		return reached;
	}

	public string Slots () {
		StringBuilder grid = new StringBuilder ();
		for (int i = 0; i < holder.childCount; i++) {
			grid.Append (holder.GetChild (i).GetChild (0).GetComponent<Image> ().sprite.name + (i % 4 == 3 ? "\n" : " "));
		}
		return grid.ToString ();
	}

	/// <summary>
	/// The HUD as the player sees it.
	/// </summary>
	public string Show () {
		StringBuilder hud = new StringBuilder ();
		hud.AppendLine ("oxygen " + oxygenBar.fillAmount.ToString ("0.00") + ", " + gameManager.playerstate
			+ (lootButton.activeSelf ? ", loot button shown" : "") + ", supply ship at x " + ship.transform.position.x.ToString ("0"));
		hud.Append ("oxygen canisters at x");
		foreach (GameObject canister in GameObject.FindGameObjectsWithTag ("Oxygen")) {
			hud.Append (" " + canister.transform.position.x);
		}
		hud.AppendLine ();
		hud.AppendLine ("missions" + (missionsWindow.activeSelf ? " (window open)" : "") + ":");
		foreach (Text text in missionTexts) {
			hud.AppendLine ("  " + text.text + (text.color.Equals (completedColor) ? " - completed" : ""));
		}
		hud.Append ("inventory" + (inventory.activeSelf ? " (window open)" : "") + ":\n" + Slots ());
		if (itemInfo.activeInHierarchy) {
			hud.AppendLine ("item: " + itemName.text + " - " + itemDescription.text + (buttons ["use"].interactable ? "" : " (use disabled)"));
		}
		if (endText.IsActive ()) {
			hud.AppendLine ("end: " + endText.text + " (black " + blackImage.color.a.ToString ("0.00") + ")");
		}
		return hud.ToString ();
	}
}
