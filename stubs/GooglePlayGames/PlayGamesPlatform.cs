// Stand-in for the Google Play Games plug-in, a sign-in and leaderboard service that can't be had
// here: activating it is logged, and Social (Social.cs) answers for it.
using UnityEngine;

namespace GooglePlayGames {

	public class PlayGamesPlatform {
		public static bool DebugLogEnabled;

		public static PlayGamesPlatform Activate() {
			Engine.Print("[play games] Activate, DebugLogEnabled " + DebugLogEnabled);
			return new PlayGamesPlatform();
		}
	}
}
