/*
 * Attaches to world objects that the player can loot. Start builds the Item for the type string,
 * and Update registers the object with the shared LootButton while the player is within
 * distanceForPick and removes it otherwise. Picking up hands the GameObject to InventoryManager,
 * and Use and GetItem let the inventory reach the Item.
 */
using UnityEngine;

public class PickableItem : MonoBehaviour {

	/// <summary>
	/// Static references, found by the first item to start and shared by all the others.
	/// </summary>
	private static GameObject player;
	private static InventoryManager inventoryManager;
	private static LootButton lootButton;
	private Item item;
	public Sprite inventorySprite;

	private ConsoleManager cm;

	private bool sentMessage;

	public static float distanceForPick = 5f;

	public string type;

	// Use this for initialization
	void Start () {
		if (player == null) {
			player = GameObject.FindGameObjectWithTag ("Player");
		}
		if (inventoryManager == null) {
			inventoryManager = GameObject.FindGameObjectWithTag ("Inventory").GetComponent<InventoryManager> ();
		}
		if (lootButton == null) {
			lootButton = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManager> ().GetLootButtonRefference ().GetComponent<LootButton> ();
		}
		cm = GameObject.FindGameObjectWithTag ("Console").GetComponent<ConsoleManager> ();
		LoadItemFromType ();
	}

	// Update is called once per frame
	void Update () {
		if (Vector3.Distance (player.transform.position, transform.position) < distanceForPick) {
			SendMessage ();
			lootButton.LoadItem (this);
		} else {
			// Leaving range rearms the found message for the next approach.
			sentMessage = false;
			lootButton.UnloadItem (this);
		}
	}

	public void BePickedUp(){
		inventoryManager.PickUp (this.gameObject);
		cm.ReceiveMessage (LanguageManager.instance.Get("picked_up") + item.name);
	}

	public void LoadItemFromType(){
		switch (type) {
			case "oxygen":
				// New oxygen canisters start full at the current tank capacity.
				float cap = OxygenManager.instance.OxygenCap;
				item = new OxygenCanister (cap, cap);
				break;
			case "fuel":
				item = new FuelCanister (5);
				break;
			case "artifact":
				item = new Artifact ();
				break;
			case "trapPlacer":
				item = new TrapPlacer (3);
				break;
			default:
				// Other types must start with shipPart, and the suffix goes to ShipPart: shipPart3
				// gives 3. Any other type leaves item unset.
				if (type.StartsWith("shipPart")) {
					item = new ShipPart (type.Replace("shipPart", string.Empty));
				}
				break;
		}
	}

	public bool Use(){
		return item.Use ();
	}

	public Item GetItem(){
		return item;
	}

	private void SendMessage(){
		if (sentMessage) {
			return;
		}
		sentMessage = true;
		if (this.name.Equals ("ShipPart")) {
			cm.ReceiveMessage (LanguageManager.instance.Get ("info_item_found"));
		} else if (this.name.Equals ("FuelCanister")) {
			cm.ReceiveMessage (LanguageManager.instance.Get ("info_fuel_found"));
		} else if (this.name.Equals ("Artifact")) {
			cm.ReceiveMessage (LanguageManager.instance.Get ("info_alienItem_found"));
		}
	}
}
