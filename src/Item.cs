/*
 * Base for inventory items; Use returns true when the item is consumed.
 */
using UnityEngine;

public abstract class Item {
	public string name;
	public string description;
	public int type;

	public abstract bool Use ();
}
