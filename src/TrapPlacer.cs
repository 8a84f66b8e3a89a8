using UnityEngine;

public class TrapPlacer : Item {

	private MissionsManager missionsManager;
	private GameObject player;
	private float reach;

	/// <summary>
	/// _reach is how far from the player the traps catch aliens.
	/// </summary>
	public TrapPlacer(int _reach){
		name = LanguageManager.instance.Get("trap_p");
		description = LanguageManager.instance.Get("trap_p_d");

		reach = _reach;
		missionsManager = GameObject.Find ("MissionsManager").GetComponent<MissionsManager> ();
		player = GameObject.FindGameObjectWithTag ("Player");
		type = Constants.ITEM_TYPE_TRAP_PLACER;
	}

	/// <summary>
	/// Each alien within reach is caught and removed; returns whether any was, so an unused placer
	/// stays in its slot.
	/// </summary>
	public override bool Use () {
		bool caught = false;
		foreach (GameObject alien in GameObject.FindGameObjectsWithTag ("Alien")) {
			if (Vector3.Distance (player.transform.position, alien.transform.position) <= reach) {
				Object.Destroy (alien);
				missionsManager.CaughtAlien ();
				caught = true;
			}
		}
		return caught;
	}
}
