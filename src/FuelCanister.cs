/// <summary>
/// Fuel for the ship, counted by InventoryManager.HasFuelCanisters; nothing consumes it, so Use
/// leaves it in its slot.
/// </summary>
public class FuelCanister : Item {

	private int fuel;

	public FuelCanister(int _fuel){
		name = LanguageManager.instance.Get("fuel_c");
		description = LanguageManager.instance.Get("fuel_c_d");

		fuel = _fuel;
		type = Constants.ITEM_TYPE_FUEL_CANISTER;
	}

	public override bool Use () {
		return false;
	}
}
