/*
 * Drains the oxygen tank each frame, shows it in a fill bar, posts console warnings and ends the
 * round when the tank is empty and no canister is left. Running out first asks InventoryManager to
 * consume a canister, which calls back into LoadOxygenCanister to refill the tank. Once ended is
 * set, PlayLoseAnimation fades the screen to black with a mission-dependent message and then
 * returns to the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Fendator_Rate;

public class OxygenManager : MonoBehaviour {

	public static OxygenManager instance{ get; private set;}

	[SerializeField]
	private float oxygenCap = 120f;
	[SerializeField]
	private float currentOxygen = 120f;
	private float oxygenAnnounce = Constants.ONE_MINUTE_IN_SECONDS; // announce lack of oxygen every N seconds
	[SerializeField]
	private Image foregroundImage;
	[SerializeField]
	private InventoryManager im;

	private float oxygenLostPerSecond = 1f;

	private ConsoleManager cm;

	[SerializeField]
	private Image blackImage;

	[SerializeField]
	private Text endText;

	[SerializeField]
	private MissionsManager mm;

	public float OxygenCap {
		get { return oxygenCap; }
	}

	void Awake(){
		// Set without a check, so the latest instance to wake becomes the shared one.
		instance = this;
	}

	// Use this for initialization
	void Start () {
		cm = GameObject.FindGameObjectWithTag ("Console").GetComponent<ConsoleManager> ();
	}
	
	// Update is called once per frame
	void Update () {
		DecreaseOxygen ();
		PlayLoseAnimation ();
	}

	private bool announcedCritical = false, announcedLow = false; 
	private void DecreaseOxygen(){
		currentOxygen -= oxygenLostPerSecond * Time.deltaTime;
		foregroundImage.fillAmount = currentOxygen / oxygenCap;

		oxygenAnnounce -= Time.deltaTime;
		if (oxygenAnnounce <= 0 && !im.HasOxygenInInventory()) {
			oxygenAnnounce = Constants.ONE_MINUTE_IN_SECONDS;
			cm.ReceiveMessage (LanguageManager.instance.Get("find_oxy"));
		}

		// With a 120 cap, 48 gives t = 0.4 and the low warning, and 24 gives 0.2 and the critical
		// one; each warning is sent once until a new canister resets the flags.
		float t = currentOxygen / oxygenCap;
		if (t <= 0.2f && !announcedCritical) {
			announcedCritical = true;
			cm.ReceiveMessage (LanguageManager.instance.Get("critical_oxy"));
		} else if(t <= 0.4f && !announcedLow) {
			announcedLow = true;
			cm.ReceiveMessage (LanguageManager.instance.Get ("low_oxy"));
		}

		if (currentOxygen <= 0f && !ended) {
			// An empty tank first pulls a canister from the inventory; only with none left does
			// the round end, once.
			if (im.LoadNewOxygenCanister () == false) {
				if(mm.oneMissionCompleted){
					RatePlugin.instance.RatePopUp ();	
				}
				ended = true;
			}
		}
	}
	public void LoadOxygenCanister(float capacity, float current){
		cm.ReceiveMessage (LanguageManager.instance.Get("oxy_load"));
		// The canister's own capacity replaces the cap, so the bar and thresholds scale to it.
		oxygenCap = capacity;
		currentOxygen = current;
		announcedLow = false;
		announcedCritical = false;
	}

	private float count = 0;
	private float duration = Constants.FIVE;
	private bool ended;
	private void PlayLoseAnimation(){
		if (!ended) {			
			return;//game not ended
		}
		count += Time.deltaTime;

		if (!blackImage.IsActive ()) {
			blackImage.gameObject.SetActive (true);
		}

		if (!endText.IsActive ()) {
			endText.gameObject.SetActive (true);
			if (mm.SecondaryObjectivesAchieved ()) {
				endText.text = LanguageManager.instance.Get ("sec_text");
			} else {
				endText.text = LanguageManager.instance.Get ("sec_textNo");
			}
		}
		// Alpha rises linearly, so halfway through duration the overlay is half opaque.
		blackImage.color = new Color (0f, 0f, 0f, count / duration);

		if (count >= duration) {
			AdController.showAds ();
			SceneManager.LoadScene ("menu");
		}
	}
}
