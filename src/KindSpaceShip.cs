/*
 * Moves the object from point1 to point2 over ten seconds each time StartAnimation resets the
 * counter; since counter starts at 11, above duration, it stays put until then.
 */
using UnityEngine;

public class KindSpaceShip : MonoBehaviour {

	[SerializeField]
	private Transform point1;
	[SerializeField]
	private Transform point2;

	private float counter = 11f;
	private float duration = 10f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		counter += Time.deltaTime;
		if (counter >= 0 && counter <= duration) {
			transform.position = Vector3.Lerp (point1.position, point2.position, counter / duration);
		}
	}

	public void StartAnimation(){
		counter = 0;
	}
}
