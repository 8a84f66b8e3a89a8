/*
 * Keeps one persistent Google Play Games object that signs the player in at start and reports
 * achievements. Other scripts reach it through the static instance and pass one of the static ID
 * strings to UnlockAchievement.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames;
using GooglePlayGames.BasicApi;


public class GPGSManager : MonoBehaviour {

	public string[] achievementStrings;
	public bool gpgsInProgress;

	public static GPGSManager instance{ get; private set; }

	public static string achievement_5_aliens_trapped = "ACHIEVEMENT_ID_5_ALIENS_TRAPPED";
	public static string achievement_alien_artefact = "ACHIEVEMENT_ID_ALIEN_ARTEFACT";
	public static string achievement_survivor = "ACHIEVEMENT_ID_SURVIVOR";
	public static string achievement_survivor_10_minutes = "ACHIEVEMENT_ID_SURVIVOR_10_MINUTES";
	public static string achievement_welcome_home = "ACHIEVEMENT_ID_WELCOME_HOME";

	/// <summary>
	/// The first copy becomes the shared instance and survives scene loads; any later copy destroys
	/// its own GameObject.
	/// </summary>
	void Awake ()
	{
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else
		{
			Destroy(this.gameObject);
		}
	}

	void Start () {
		PlayGamesPlatform.Activate();

		Social.localUser.Authenticate( (bool success) => {});
	}

	public void UnlockAchievement(string achievement)
	{
		Social.ReportProgress(achievement, 100.0, (bool success) => {});

	}

}
