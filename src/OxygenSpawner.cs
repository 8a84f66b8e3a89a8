/*
 * Every FIVE_MINUTES_IN_SECONDS it starts the ship animation and drops canisters at three
 * different child spawn points. Because timer starts at zero, the first drop happens on the first
 * frame.
 */
using UnityEngine;

public class OxygenSpawner : MonoBehaviour {

	[SerializeField]
	private GameObject oxygenCanister;
	private int totalOxygenSpawned = 1;
	private int numberSpawnedOnce = 3;
	private int totalOxygenUsed = 0;
	private float timer = 0.0f;
	[SerializeField]
	private KindSpaceShip kss;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if (timer < 0) {
			timer = Constants.FIVE_MINUTES_IN_SECONDS;
			Spawn ();
		}
	}

	private void Spawn(){
		kss.StartAnimation ();
		int[] toSpawn = new int[numberSpawnedOnce];
		int i = 0, j = 0;
		bool unique;
		int children = transform.childCount;


		// Draws random child indices, rejecting repeats, until three distinct ones are kept: draws
		// of 2, 5, 2 and 0 keep 2, 5 and 0.
		while (true) {
			unique = true;
			toSpawn [i] = Random.Range (0, children);
			for (j = 0; j < i; j++) {
				if (toSpawn[i] == toSpawn[j]) {
					unique = false;
					break;
				}
			}
			if (unique) {
				i++;
			}
			if (i >= numberSpawnedOnce) {
				break;
			}
		}

		for (i = 0; i < numberSpawnedOnce; i++) {
			SpawnOne (toSpawn [i]);
		}
	}

	private void SpawnOne(int child){
		totalOxygenSpawned++;
		Instantiate (oxygenCanister, transform.GetChild (child).position, Quaternion.identity);
	}

	public void UseOne(){
		totalOxygenUsed++;
	}
}
