using UnityEngine;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// "driving" while the player drives; InventoryManager reads it.
	/// </summary>
	public string playerstate = "walking";

	[SerializeField]
	private GameObject lootButton;

	/// <summary>
	/// The loot button hides itself, so it can't be found by tag.
	/// </summary>
	public GameObject GetLootButtonRefference(){
		return lootButton;
	}
}
