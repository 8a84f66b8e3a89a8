// Stand-in for the Unity engine's scene loading and social API (the host, not rebuilt). Each call
// is recorded in Host.asked; achievements and sign-in are recorded here and nowhere else.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		/// <summary>The scene's objects go at the end of the frame, but those kept by DontDestroyOnLoad.</summary>
		public static void LoadScene(string sceneName) {
			Host.Record("scene loaded: " + sceneName);
			foreach (GameObject g in GameObject.all) {
				if (g.transform.parent == null && !g.kept) {
					Object.Destroy(g);
				}
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms {

	public class LocalUser {
		public bool authenticated { get; private set; }

		/// <summary>The player signs in on this machine; there is no account service.</summary>
		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			Host.Record("signed in");
			callback(authenticated);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter {

	/// <summary>Only named by GPGSManager's using; nothing in it is called.</summary>
	public class Placeholder {
	}
}

namespace UnityEngine {

	public static class Social {
		public static SocialPlatforms.LocalUser localUser { get; } = new SocialPlatforms.LocalUser();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Host.Record("achievement " + achievementID + " " + progress + "%");
			callback(localUser.authenticated);
		}
	}
}
