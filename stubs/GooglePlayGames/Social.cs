// Stand-in for the engine's Social API as the Play Games plug-in serves it: a plain stand-in for
// sign-in and leaderboards that logs each call with what it was given and answers false, since
// nobody is signed in here; only a test may sign the user in.
using System;

namespace UnityEngine.SocialPlatforms {

	public class LocalUser {
		/// <summary>What sign-in answers: false, unless a test sets it.</summary>
		public bool authenticated;

		public void Authenticate(Action<bool> callback) {
			Engine.Print("[social] Authenticate");
			callback(authenticated);
		}
	}
}

namespace UnityEngine {

	public static class Social {
		public static readonly SocialPlatforms.LocalUser localUser = new SocialPlatforms.LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Engine.Print("[social] ReportScore " + score + " to " + board);
			callback(false);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Engine.Print("[social] ReportProgress " + achievementID + " " + progress);
			callback(false);
		}

		public static void ShowLeaderboardUI() { Engine.Print("[social] ShowLeaderboardUI"); }
	}
}
