/*
 * An oxygen canister item that stores a capacity and fill level at creation. Use hands both to
 * OxygenManager, which replaces its tank with them, counts the use in OxygenSpawner and always
 * reports success.
 */
using UnityEngine;

public class OxygenCanister : Item {

	private OxygenManager oxygenManager;
	private OxygenSpawner oxygenSpawner;
	private float cap;
	private float current;

	public OxygenCanister(float _cap, float _current){
		name = LanguageManager.instance.Get("oxy_c");
		description = LanguageManager.instance.Get("oxy_c_d");

		cap = _cap;
		current = _current;
		oxygenManager = GameObject.Find ("OxygenManager").GetComponent<OxygenManager> ();
		oxygenSpawner = GameObject.Find ("OxygenSpawner").GetComponent<OxygenSpawner> ();
		type = Constants.ITEM_TYPE_OXYGEN_CANISTER;
	}

	public override bool Use () {
		oxygenManager.LoadOxygenCanister (cap, current);
		oxygenSpawner.UseOne ();
		return true;
	}
}
