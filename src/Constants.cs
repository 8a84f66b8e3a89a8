/// <summary>
/// Item type ids start at 1, one per item type, so an item whose type is left at 0 (the artifact)
/// is never counted as another.
/// </summary>
public static class Constants {
	public const int ITEM_TYPE_OXYGEN_CANISTER = 1;
	public const int ITEM_TYPE_SHIP_PART = 2;
	public const int ITEM_TYPE_TRAP_PLACER = 3;
	public const int ITEM_TYPE_FUEL_CANISTER = 4;

	public const float ONE_MINUTE_IN_SECONDS = 60f;
	public const int FIVE_MINUTES = 5;
	public const float FIVE_MINUTES_IN_SECONDS = 300f;
	public const float FIVE = 5f;
}
