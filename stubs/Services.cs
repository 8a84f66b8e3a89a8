// Stand-ins for the outside services the scripts call, which can't be had here: Google Play Games
// sign-in, the store's rating plug-in and the ad service. Each records what it was asked in
// Host.asked and does nothing else.
using UnityEngine;

namespace GooglePlayGames {

	public class PlayGamesPlatform {
		/// <summary>Makes Play Games the platform behind Social.</summary>
		public static void Activate() {
			Host.Record("Play Games activated");
		}
	}
}

namespace GooglePlayGames.BasicApi {

	/// <summary>Only named by GPGSManager's using; nothing in it is called.</summary>
	public class Placeholder {
	}
}

namespace Fendator_Rate {

	public class RatePlugin {
		public static RatePlugin instance { get; } = new RatePlugin();

		public void RatePopUp() {
			Host.Record("rating pop-up");
		}
	}
}

public static class AdController {
	public static void showAds() {
		Host.Record("ad shown");
	}
}
