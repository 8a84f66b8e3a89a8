/*
 * Shows a loot button while at least one pickable item is in range: items register with LoadItem
 * and leave with UnloadItem, and the button hides itself after its first frame and whenever the
 * list empties.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LootButton : MonoBehaviour {

	private bool firstUpdateDeactivated = false;
	private List<PickableItem> items = new List<PickableItem> ();

	// Use this for initialization
	void Start () {
	
	}


	
	// Update is called once per frame
	void Update () {
		if (!firstUpdateDeactivated) {
			this.gameObject.SetActive (false);
			firstUpdateDeactivated = true;
		}
	}

	public void LoadItem(PickableItem item){
		this.gameObject.SetActive (true);
		if (!items.Contains (item)) {
			items.Add (item);
		}
	}

	public void UnloadItem(PickableItem item){
		if (!items.Remove (item)) {
			return;
		}
		if (items.Count == 0) {
			this.gameObject.SetActive (false);
		}
	}

	public void RequestedLoot(){
		items [0].BePickedUp ();
		UnloadItem (items [0]);
	}
}
