using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as a player does, through the host's own commands on the scenes it builds.
/// </summary>
static class Play {

	/// <summary>The menu, started and drawn once.</summary>
	public static void Menu(bool web = false) {
		Host.Start(web, null);
	}

	/// <summary>A round in the city with the wolf, reached through the menu and the level select.</summary>
	public static void Round(bool web = false) {
		Menu(web);
		Do(web ? "click Wolf" : "tap Wolf", "frames 1", web ? "click Broken City" : "tap Level1", "frames 2");
	}

	/// <summary>Runs the commands; no script may have thrown and the host must have taken each.</summary>
	public static void Do(params string[] commands) {
		foreach (string command in commands) {
			Host.Run(command);
		}
		Assert.DoesNotContain(Engine.log, line => line.Contains("Exception") || line.StartsWith("? "));
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static MasterScript Master { get { return Find("MasterScript").GetComponent<MasterScript>(); } }

	public static GameObject Wolf { get { return Find("ARWolf(Clone)"); } }

	public static string Message { get { return Find("ARGuiText").GetComponent<GUIText>().text; } }

	public static bool Logged(string text) { return Engine.log.Any(line => line.Contains(text)); }

	public static bool Drawn(string text) { return GUI.draws.Any(draw => draw.text == text); }

	public static int Count(string name) { return Engine.Scene().Count(go => go.name == name); }
}
