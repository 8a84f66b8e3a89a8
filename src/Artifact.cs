using UnityEngine;

/// <summary>
/// Its type stays 0, which no Constants id takes, so no inventory counter counts it.
/// </summary>
public class Artifact : Item {

	private MissionsManager missionsManager;

	public Artifact(){
		name = LanguageManager.instance.Get("artifact");
		description = LanguageManager.instance.Get("artifact_d");

		missionsManager = GameObject.Find ("MissionsManager").GetComponent<MissionsManager> ();
	}

	public override bool Use () {
		missionsManager.FoundArtifact ();
		return true;
	}
}
