/*
 * Each slot button carries its grid cell, given by InventoryManager through SetIndices (default
 * -1, -1), and on click forwards it to the manager found by the Inventory tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventorySlotButton : MonoBehaviour {

	private InventoryManager inventoryManager;
	private Vector2 indices = new Vector2(-1,-1);

	// Use this for initialization
	void Start () {
	
		inventoryManager = GameObject.FindGameObjectWithTag ("Inventory").GetComponent<InventoryManager> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetIndices(Vector2 newIndices){
		indices = newIndices;
	}

	public void SendIndices(){
		inventoryManager.InventoryButtonPressed (indices);
	}
}
