/// <summary>
/// A part of the ship, counted by InventoryManager.HasShipParts; nothing consumes it, so Use leaves
/// it in its slot.
/// </summary>
public class ShipPart : Item {

	/// <summary>
	/// part is what follows "shipPart" in the item's type, as in "shipPartEngine".
	/// </summary>
	public ShipPart(string part){
		name = LanguageManager.instance.Get("ship_part") + " " + part;
		description = LanguageManager.instance.Get("ship_part_d");

		type = Constants.ITEM_TYPE_SHIP_PART;
	}

	public override bool Use () {
		return false;
	}
}
