/*
 * Manages a 4 by 4 item grid shown as UI slot buttons, plus per-type counters that other scripts
 * query. Items enter through PickUp, which stores the GameObject in the first free cell and shows
 * its sprite. A slot click records the cell in lastPressed and lastPressedIndices, and Use and
 * Drop then act on that cell. inventoryContent and slotVisuals share indices, so each change sets
 * or clears both, and each add or removal adjusts the matching counter. LoadNewOxygenCanister lets
 * the oxygen system consume a canister without a click by filling lastPressed itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryManager : MonoBehaviour {
	/// <summary>
	/// slotCount is both grid dimensions, giving 16 cells.
	/// </summary>
	private int slotCount = 4;
	private GameObject[,] slotVisuals;
	private GameObject[,] inventoryContent;

	[SerializeField]
	private GameObject slotPrefab;
	[SerializeField]
	private GameObject itemInfo;
	[SerializeField]
	private Sprite spriteDefault;
	[SerializeField]
	private GameObject player;
	[SerializeField]
	private Transform holder;
	[SerializeField]
	private GameObject infoObject;
	private Vector2 prefabSize;

	private Vector2 matrixMousePosition;
	private GameObject lastPressed;
	private Vector2 lastPressedIndices;

	[SerializeField]
	private GuiOpener opener;
	[SerializeField]
	private ConsoleManager cm;
	[SerializeField]
	private GameManager gameManager;

	public bool HasOxygenInInventory(){
		return oxygenCanisters > 0;
	}

	public bool HasShipParts(){
		return shipParts > 0;
	}

	public bool HasTrapPlacers(){
		return trapPlacers > 0;
	}

	public bool HasFuelCanisters(){
		return fuelCanisters > 0;
	}

	/// <summary>
	/// Counts per item type, kept in step with the grid by PickUp, Use and Drop; the Has methods
	/// above read them.
	/// </summary>
	private int oxygenCanisters = 0;
	private int shipParts = 0;
	private int trapPlacers = 0;
	private int fuelCanisters = 0;

	void Start()
	{	
		slotVisuals = new GameObject[slotCount, slotCount];
		inventoryContent = new GameObject[slotCount, slotCount];
		prefabSize = slotPrefab.GetComponent<Image>().rectTransform.sizeDelta;
		for (int i=0;i < slotCount; i++)
		{
			for (int j=0; j < slotCount; j++)
			{
				inventoryContent[i, j] = null;
				GameObject slotPrefabInstance = (GameObject)Instantiate(slotPrefab, Vector3.zero, Quaternion.identity);
				slotPrefabInstance.transform.SetParent(holder);
				slotPrefabInstance.transform.localScale = Vector3.one;
				// Each slot button keeps its (i, j) cell so a click can be mapped back to
				// inventoryContent.
				slotPrefabInstance.GetComponent<InventorySlotButton>().SetIndices(new Vector2(i, j));
				slotVisuals[i, j] = slotPrefabInstance;
			}
		}
	}

	private bool firstUpdateDeactivated = false;
	/// <summary>
	/// Seconds until the next reminder to place traps.
	/// </summary>
	private float trapUseAnnounce = Constants.ONE_MINUTE_IN_SECONDS;
	private bool usedTrap;
	void Update()
	{
		// Start has already built the slots, so the panel can be hidden after its first frame
		// while staying set up.
		if (!firstUpdateDeactivated){
			firstUpdateDeactivated = true;
			this.gameObject.SetActive (false);
		}
		// Update runs only while this object is active, so this countdown moves only while the
		// inventory is open.
		trapUseAnnounce -= Time.deltaTime;
		// Once a trap is used the reminder stops until PickUp takes a new trap placer.
		if (!usedTrap && trapUseAnnounce < 0) {
			trapUseAnnounce = Constants.ONE_MINUTE_IN_SECONDS;
			cm.ReceiveMessage (LanguageManager.instance.Get ("place_traps"));
		}
	}


	void OnApplicationQuit(){}

	/// <summary>
	/// An empty slot records the indices and closes the info panel, so Use and Drop have no item
	/// to act on.
	/// </summary>
	public void InventoryButtonPressed(Vector2 indices){
		this.lastPressed = inventoryContent [(int)indices.x, (int)indices.y];
		this.lastPressedIndices = indices;
		if(this.lastPressed == null){
			itemInfo.SetActive (false);
			return;
		}
		itemInfo.SetActive (true);
		PickableItem pi = lastPressed.GetComponent<PickableItem> ();
		itemInfo.transform.GetChild (0).FindChild ("ItemName").gameObject.GetComponent<Text> ().text = pi.GetItem ().name;
		itemInfo.transform.GetChild (0).FindChild ("ItemDescription").gameObject.GetComponent<Text> ().text = pi.GetItem ().description;

		// disable use if driving
		if (pi.GetItem ().type == Constants.ITEM_TYPE_TRAP_PLACER && gameManager.playerstate == "driving") {
			itemInfo.transform.GetChild (0).FindChild ("UseButton").gameObject.GetComponent<Button> ().interactable = false;
		} else {
			itemInfo.transform.GetChild (0).FindChild ("UseButton").gameObject.GetComponent<Button> ().interactable = true;
		}
	}

	public void CloseItemInfo(){
		itemInfo.SetActive (false);
	}

	/// <summary>
	/// Counters rise only when a free slot takes the item, so with all 16 slots full the item
	/// stays in the world and is not counted.
	/// </summary>
	public void PickUp (GameObject go) {
		PickableItem pi = go.GetComponent<PickableItem> ();
		if (pi == null) {
			return;
		}
		for (int i = 0; i < slotCount; i++) {
			for (int j = 0; j < slotCount; j++) {
				if (inventoryContent [i, j] == null) {
					inventoryContent [i, j] = go;
					// The item is parented under the inventory and hidden, taking it out of the
					// world without destroying it.
					go.transform.SetParent (this.transform);
					go.SetActive (false);
					go.transform.position = Vector3.zero;
					slotVisuals[i, j].transform.GetChild (0).gameObject.GetComponent<Image>().sprite = pi.inventorySprite;
					if (pi.GetItem ().type == Constants.ITEM_TYPE_OXYGEN_CANISTER) {
						oxygenCanisters++;
					} else 	if (pi.GetItem ().type == Constants.ITEM_TYPE_SHIP_PART) {
						shipParts++;
					} else 	if (pi.GetItem ().type == Constants.ITEM_TYPE_TRAP_PLACER) {
						trapPlacers++;
						// A new trap placer restarts the trap reminder.
						usedTrap = false;
					} else 	if (pi.GetItem ().type == Constants.ITEM_TYPE_FUEL_CANISTER) {
						fuelCanisters++;
					}
					return;
				}
			}
		}
	}

	public void Use(){
		PickableItem pi = lastPressed.GetComponent<PickableItem> ();
		bool isUsed = pi.Use ();

		// An item whose Use reports false stays in its slot and keeps its count.
		if (!isUsed) {
			return;
		}
		// Clearing the cell before Destroy keeps the grid from holding a reference to a destroyed
		// object.
		inventoryContent [(int)lastPressedIndices.x, (int)lastPressedIndices.y] = null;
		Destroy (lastPressed);
		itemInfo.SetActive (false);
		slotVisuals [(int)lastPressedIndices.x, (int)lastPressedIndices.y].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = spriteDefault;

		if (pi.GetItem ().type == Constants.ITEM_TYPE_OXYGEN_CANISTER) {
			oxygenCanisters--;
		} else 	if (pi.GetItem ().type == Constants.ITEM_TYPE_SHIP_PART) {
			shipParts--;
		} else 	if (pi.GetItem ().type == Constants.ITEM_TYPE_TRAP_PLACER) {
			trapPlacers--;
			// Using a trap silences the place-traps reminder in Update.
			usedTrap = true;
		} else 	if (pi.GetItem ().type == Constants.ITEM_TYPE_FUEL_CANISTER) {
			fuelCanisters--;
		}
	}
	public void Drop(){
		PickableItem pi = lastPressed.GetComponent<PickableItem> ();

		lastPressed.SetActive (true);
		lastPressed.transform.SetParent (null);
		// The dropped item reappears 3 units in front of the player, reusing the same GameObject.
		lastPressed.transform.position = player.transform.position + player.transform.forward*3;

		inventoryContent [(int)lastPressedIndices.x, (int)lastPressedIndices.y] = null;
		itemInfo.SetActive (false);
		slotVisuals [(int)lastPressedIndices.x, (int)lastPressedIndices.y].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = spriteDefault;
	
		if (pi.GetItem ().type == Constants.ITEM_TYPE_OXYGEN_CANISTER) {
			oxygenCanisters--;
		} else 	if (pi.GetItem ().type == Constants.ITEM_TYPE_SHIP_PART) {
			shipParts--;
		} else 	if (pi.GetItem ().type == Constants.ITEM_TYPE_TRAP_PLACER) {
			trapPlacers--;
		} else 	if (pi.GetItem ().type == Constants.ITEM_TYPE_FUEL_CANISTER) {
			fuelCanisters--;
		}
	}
	public void Cancel(){
		itemInfo.SetActive (false);
	}
	public void OpenCloseInventory(){
		// Closing also hides infoObject; opening is allowed only when the GuiOpener permits it.
		if (this.gameObject.active) {
			infoObject.SetActive (false);
			this.gameObject.SetActive (false);
		} else {
			if (opener.CanOpen ()) {
				this.gameObject.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Returns false at once when the counter is zero; otherwise finds the first oxygen canister in
	/// row-major order, makes it the pressed item and runs Use, which empties that cell and lowers
	/// the counter.
	/// </summary>
	public bool LoadNewOxygenCanister(){
		if (oxygenCanisters > 0) {
			for (int i = 0; i < slotCount; i++) {
				for (int j = 0; j < slotCount; j++) {
					if (inventoryContent [i, j] != null) {
						PickableItem pi = inventoryContent [i, j].GetComponent<PickableItem> ();
						if (pi.GetItem ().type == Constants.ITEM_TYPE_OXYGEN_CANISTER) {
							lastPressed = inventoryContent [i, j];
							lastPressedIndices = new Vector2 (i, j);
							Use ();
							return true;
						}
					}
				}
			}	
		}
		return false;
	}

}
