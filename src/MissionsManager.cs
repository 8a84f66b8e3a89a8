/*
 * Tracks three secondary missions (catching aliens, finding artifacts and surviving a set number
 * of minutes) and writes their localized progress into UI texts. CaughtAlien and FoundArtifact are
 * called from outside, while Update counts game time and calls MinutePassed once a minute.
 * Reaching a goal recolors its text, sets oneMissionCompleted and, when a GPGSManager exists,
 * unlocks the matching achievement. OxygenManager reads these results at game end.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MissionsManager : MonoBehaviour {

	public bool oneMissionCompleted {get; private set;}

	private int aliens = 5;
	private string artifact = " artifacts";
	private int artifactsNeeded = 1;
	/// <summary>
	/// minutes counts down from FIVE_MINUTES to zero and is the survival goal still remaining.
	/// </summary>
	private int minutes = Constants.FIVE_MINUTES;

	private int caughtAliens = 0;
	private int artifactsFound = 0;
	private float surviveTime = 0f;

	/// <summary>
	/// A separate one-minute timer for the trap reminder, independent of surviveTime.
	/// </summary>
	private float minuteCounter = Constants.ONE_MINUTE_IN_SECONDS;

	[SerializeField]
	private Text aliensText;
	[SerializeField]
	private Text artifactsText;
	[SerializeField]
	private Text surviveText;
	[SerializeField]
	private GameObject missionsWindow;
	[SerializeField]
	private GuiOpener opener;
	[SerializeField]
	private ConsoleManager cm;
	[SerializeField]
	private Color completedColor;

	/// <summary>
	/// Static, so only the first instance to start looks it up by tag, and all instances then share
	/// it.
	/// </summary>
	private static InventoryManager inventoryManager;
	// Use this for initialization
	void Start () {
		SetTexts ();
		if (inventoryManager == null) {
			inventoryManager = GameObject.FindGameObjectWithTag ("Inventory").GetComponent<InventoryManager> ();
		}
	}
	int totalMinutes = 0;
	// Update is called once per frame
	void Update () {
		surviveTime += Time.deltaTime;
		minuteCounter -= Time.deltaTime;
		if (surviveTime >= Constants.ONE_MINUTE_IN_SECONDS) {
			surviveTime = 0f;
			MinutePassed ();
		}
		if (minuteCounter <= 0.0f) {
			minuteCounter = Constants.ONE_MINUTE_IN_SECONDS;
			if (inventoryManager.HasTrapPlacers ()) {
				cm.ReceiveMessage (LanguageManager.instance.Get("find_traps"));
			}
		}
	}
	private void SetTexts(){
		SetAlienText ();
		SetArtifactMissionText ();
		SetSurviveText ();
	}
	private void SetAlienText(){

		if (caughtAliens >= aliens) {
			aliensText.color = completedColor;
		}
		string mission = LanguageManager.instance.Get ("mission_catch");
		// The localized line holds a # placeholder that is replaced by the target count.
		mission = mission.Replace ("#", aliens.ToString ());

		aliensText.text = mission + " (" + caughtAliens + " / " + aliens + ")";
	}
	private void SetArtifactMissionText(){

		if (artifactsFound >= artifactsNeeded) {
			artifactsText.color = completedColor;
		}
			
		artifactsText.text = LanguageManager.instance.Get("mission_artifacts") + " (" + artifactsFound + " / " + artifactsNeeded + ")";
	}
	private void SetSurviveText(){

		if (minutes <= 0) {
			surviveText.color = completedColor;
		}
		// Shows minutes survived as FIVE_MINUTES - minutes: after three MinutePassed calls it
		// reads 3 over the goal, and the clamp on minutes stops it at the goal.
		surviveText.text = LanguageManager.instance.Get("mission_survive") + " (" + (Constants.FIVE_MINUTES - minutes) + " / " + Constants.FIVE_MINUTES + ")";
	}
	public void FoundArtifact(){
		artifactsFound++;
		// Equality, not >=, makes the achievement fire only on the call that reaches the goal.
		if (artifactsFound == artifactsNeeded) {
			if (GPGSManager.instance != null) {
				GPGSManager.instance.UnlockAchievement (GPGSManager.achievement_alien_artefact); 
			}
			oneMissionCompleted = true;
		}
		SetArtifactMissionText ();
	}
	public void CaughtAlien(){
		caughtAliens++;
		if (caughtAliens == aliens) {			
			if (GPGSManager.instance != null) {
				GPGSManager.instance.UnlockAchievement (GPGSManager.achievement_5_aliens_trapped); 
			}
			oneMissionCompleted = true;
		}
		SetAlienText ();
	}
	public void MinutePassed(){
		totalMinutes++;
		// totalMinutes is never clamped, so the five- and ten-minute achievements each fire once,
		// on the minute they are reached.
		if (totalMinutes == Constants.FIVE_MINUTES && GPGSManager.instance != null) {
			oneMissionCompleted = true;
			GPGSManager.instance.UnlockAchievement (GPGSManager.achievement_survivor);
		}
		if (totalMinutes == 10 && GPGSManager.instance != null) {
			oneMissionCompleted = true;
			GPGSManager.instance.UnlockAchievement (GPGSManager.achievement_survivor_10_minutes);
		}
		minutes--;
		if (minutes < 0) {
			minutes = 0;
		}
		SetSurviveText ();
	}
	public void ToggleMissionWindow(){
		if (missionsWindow.active) {
			missionsWindow.SetActive (false);
		} else {
			if (opener.CanOpen ()) {
				missionsWindow.SetActive (true);
			}
		}
	}
	public bool SecondaryObjectivesAchieved(){
		// True when any one mission is done; the All variant below needs all three.
		return minutes <= 0 || artifactsFound >= artifactsNeeded || caughtAliens >= aliens;
	}
	public bool SecondaryObjectivesAchievedAll(){
		return minutes <= 0 && artifactsFound >= artifactsNeeded && caughtAliens >= aliens;
	}
}
