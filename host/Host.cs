/*
 * Drives the game from standard input, one command per line, much as the Unity player would. Each
 * command line is split into words, with quoted text kept as one word. Most commands set input
 * state (a tap, a held touch or mouse, a GUI click, a key) or act on the scene directly
 * (collisions, triggers, positions, messages), and then one frame runs. The static fields
 * tapPoint, holdPoint, holdBegan and released carry input between commands, and Frame turns them
 * into touches and clears the ones that last a single frame. Start must run before Run, because it
 * resets the engine and loads the first scene.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The start: plays the Unity player's part. It loads ARMenu, then runs frames as typed commands
/// ask, one command a line, and prints what the scripts print.
/// </summary>
public static class Host {

	/// <summary>
	/// The web flag sends a hold to the mouse instead of a touch.
	/// </summary>
	static bool web;
	/// <summary>
	/// A tap lasts one frame only.
	/// </summary>
	static Vector2? tapPoint;
	/// <summary>
	/// A hold lasts from its hold command until the frame after a release.
	/// </summary>
	static Vector2? holdPoint;
	static bool holdBegan;
	static bool released;

	public static void Main(string[] args) {
		// Any argument equal to "web" chooses the web controls.
		Start(args.Contains("web"), Path.GetFullPath("playerprefs.txt"));
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) {
		}
	}

	/// <summary>Starts afresh on the platform of the chosen controls, with PlayerPrefs kept in the file
	/// (none: in memory), loads ARMenu and runs its first frame.</summary>
	public static void Start(bool webControls, string prefsFile) {
		Engine.Reset();
		web = webControls;
		tapPoint = holdPoint = null;
		Application.platform = web ? RuntimePlatform.OSXEditor : RuntimePlatform.Android;
		PlayerPrefs.UseFile(prefsFile);
		Engine.sceneBuilder = Scenes.Build;
		Application.LoadLevel("ARMenu");
		// LoadLevel only marks the level as pending, so the first frame builds ARMenu at its end.
		// The second frame runs the new scripts' Start and first Update.
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>Runs one command; false on quit.</summary>
	public static bool Run(string line) {
		// A quoted run or any run of non-spaces becomes a word, with its quotes stripped. For
		// example, click "New Game" gives the words click and New Game.
		string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		if (words.Length == 0) {
			return true;
		}
		try {
			switch (words[0]) {
			case "quit":
				return false;
			case "show":
				Show();
				return true;
			case "frames":
				// This runs frames with no new input and returns early, so it skips the extra
				// frame at the end of Run.
				for (int i = int.Parse(words[1]); i > 0; i--) {
					Frame();
				}
				return true;
			case "tap":
				tapPoint = Point(words);
				break;
			case "hold":
				holdPoint = Point(words);
				holdBegan = true;
				break;
			case "release":
				// A release with no hold in progress does nothing.
				released = holdPoint != null;
				break;
			case "click":
				GUI.click = ClickPoint(string.Join(" ", words.Skip(1)));
				break;
			case "key":
				Input.keysDown.Add(words[1]);
				break;
			case "hit":
				GameObject a = Named(words[1]);
				// An optional fourth word sets A's speed along its forward direction before the
				// collision, as in "hit ball pin 5".
				if (words.Length > 3) {
					a.GetComponent<Rigidbody>().velocity = a.transform.forward * Number(words[3]);
				}
				Engine.Collide(a, Named(words[2]));
				break;
			case "enter":
			case "exit":
				Engine.Trigger(Named(words[1]), Named(words[2]), words[0] == "enter");
				break;
			case "place":
				Named(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
				break;
			case "send":
				Named(words[1]).SendMessage(words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
				break;
			default:
				throw new ArgumentException("unknown command " + words[0]);
			}
		} catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException) {
			Engine.Print("? " + (e is ArgumentException ? e.Message : "usage: see README.md"));
			return true;
		}
		// A frame runs after the command, so scripts see the input in that same frame.
		Frame();
		return true;
	}

	/// <summary>One frame with this frame's touches (web: the mouse for a hold).</summary>
	static void Frame() {
		Touch[] touches = new Touch[0];
		if (holdPoint != null && !web) {
			// A hold gives Began on its first frame, Stationary after that, and Ended on the frame
			// after release.
			TouchPhase phase = released ? TouchPhase.Ended : holdBegan ? TouchPhase.Began : TouchPhase.Stationary;
			touches = new[] { new Touch { position = holdPoint.Value, phase = phase } };
		}
		if (tapPoint != null) {
			// The tap is appended, so a tap and a hold can share a frame.
			touches = touches.Append(new Touch { position = tapPoint.Value, phase = TouchPhase.Began }).ToArray();
		}
		Input.touches = touches;
		Input.mouseHeld = web && holdPoint != null && !released;
		// With no hold, the mouse stays where it last was.
		Input.mousePosition = holdPoint ?? Input.mousePosition;
		Engine.Frame();
		tapPoint = null;
		holdBegan = false;
		if (released) {
			holdPoint = null;
			released = false;
		}
		Input.touches = new Touch[0];
	}

	/// <summary>The live object of that name, active ones first.</summary>
	static GameObject Named(string name) {
		// OrderBy is stable, so among objects with the same activity the scene order decides.
		return Engine.Scene().OrderBy(go => go.activeInHierarchy ? 0 : 1).FirstOrDefault(go => go.name == name)
			?? throw new ArgumentException("no object " + name);
	}

	/// <summary>"X Y" in screen pixels, or the centre of NAME's GUITexture, or where the camera shows NAME.</summary>
	static Vector2 Point(string[] words) {
		if (words.Length > 2) {
			return new Vector2(Number(words[1]), Number(words[2]));
		}
		GameObject go = Named(words[1]);
		GUITexture picture = go.GetComponent<GUITexture>();
		// Dropping z from the camera projection gives screen pixels.
		return picture != null ? picture.GetScreenRect().center : (Vector2)Camera.main.WorldToScreenPoint(go.transform.position);
	}

	/// <summary>A point on the last drawn button with that text that no button drawn before it covers,
	/// its centre if it can.</summary>
	static Vector2 ClickPoint(string text) {
		// GUI.Button takes the click from the first button drawn that contains it. The point
		// therefore has to miss every button drawn earlier.
		int index = GUI.draws.FindLastIndex(d => d.kind == "Button" && d.text == text);
		if (index < 0) {
			throw new ArgumentException("no button \"" + text + "\" was drawn last frame");
		}
		Rect rect = GUI.draws[index].rect;
		// These fractions make a 5×5 grid of candidate points, tried with the centre first and the
		// edges last. If every point is covered, the centre is used anyway.
		float[] fractions = { 0.5f, 0.25f, 0.75f, 0.1f, 0.9f };
		return fractions.SelectMany(fx => fractions.Select(fy => new Vector2(rect.x + fx * rect.width, rect.y + fy * rect.height)))
			.Where(point => !GUI.draws.Take(index).Any(d => d.kind == "Button" && d.rect.Contains(point)))
			.DefaultIfEmpty(rect.center).First();
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static void Show() {
		Console.WriteLine("scene " + Application.loadedLevelName + ", time " + Time.time.ToString("0.00") + ", time scale " + Time.timeScale);
		foreach (GUIDraw draw in GUI.draws) {
			Console.WriteLine("  gui " + draw.kind + " \"" + draw.text + "\" at " + draw.rect);
		}
		foreach (GameObject go in Engine.Scene()) {
			GUIText text = go.GetComponent<GUIText>();
			GUITexture picture = go.GetComponent<GUITexture>();
			Rect rect = picture != null ? picture.GetScreenRect() : default(Rect);
			if (text != null) {
				Console.WriteLine("  text " + go.name + " \"" + text.text + "\" size " + text.fontSize + " opacity " + text.material.color.a.ToString("0.00"));
			} else if (picture != null && go.activeInHierarchy && rect.x + rect.width > 0 && rect.x < Screen.width && rect.y + rect.height > 0 && rect.y < Screen.height) {
				Console.WriteLine("  texture " + go.name + " at " + rect);
			} else if (picture == null) {
				// An object with no Renderer counts as drawn.
				bool drawn = go.activeInHierarchy && go.GetComponent<Renderer>()?.enabled != false;
				Animation animation = go.GetComponent<Animation>();
				Camera camera = go.GetComponent<Camera>();
				Console.WriteLine("  object " + go.name + (drawn ? "" : " (not drawn)") + " [" + go.tag + "] at " + go.transform.position
					+ (camera != null ? ", near plane " + camera.nearClipPlane.ToString("0.00") : "")
					+ (animation != null ? ", playing " + string.Join(" ", animation.Playing()) : ""));
			}
		}
	}
}
