/*
 * Drives the menu scene through Play's Menu and Do, which start the host and feed it taps, clicks
 * and frame counts. Each test then checks what the scripts left behind in PlayerPrefs, the loaded
 * level name, GUI.draws and Engine.log. Menu(web: true) plays the same scene with clicks on
 * immediate-mode buttons in place of taps on scene objects, and several tests run both ways.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The menu and the rules of the carousel, the unlock and the rating request.</summary>
public class MenuTests {

	/// <summary>
	/// An arrow counts as shown by its Renderer's enabled flag, so the test relies on a hidden
	/// arrow staying in the scene for Find to return it.
	/// </summary>
	static bool Shown(string name) { return Find(name).GetComponent<Renderer>().enabled; }

	[Fact]
	public void ArrowsAndNextPrevBrowseTheAnimalsAndTheMenuReopensThere() {
		Menu();
		float wolfX = Find("Wolf").transform.position.x;
		Assert.False(Shown("LeftArrow"));
		Do("tap RightArrow", "tap RightArrow");
		Assert.Equal(2, PlayerPrefs.GetInt("AnimalSelectionIndex"));
		// Two steps right moved the wolf from wolfX to wolfX - 6, so each step shifts the carousel
		// 3 units along x; the last argument is the number of decimal places compared.
		Assert.Equal(wolfX - 6, Find("Wolf").transform.position.x, 3);
		Assert.True(Shown("LeftArrow"));
		Do("tap LeftArrow");
		Assert.Equal(1, PlayerPrefs.GetInt("AnimalSelectionIndex"));

		Application.LoadLevel("ARMenu");
		Do("frames 2");
		// The reloaded menu reads the saved index 1 and starts one step along, at wolfX - 3, after
		// two frames.
		Assert.Equal(wolfX - 3, Find("Wolf").transform.position.x, 3);

		Menu(web: true);
		// Two Next and one Prev leave the index at 1, the same net step as the taps above.
		Do("click Next", "click Next", "click Prev");
		Assert.Equal(1, PlayerPrefs.GetInt("AnimalSelectionIndex"));
	}

	[Fact]
	public void TheCarouselStopsAtItsEnds() {
		Menu();
		Do("tap LeftArrow");
		// A left tap at index 0 leaves it at 0, and six right taps from there stop at 5, where the
		// right arrow hides.
		Assert.Equal(0, PlayerPrefs.GetInt("AnimalSelectionIndex"));
		for (int i = 0; i < 6; i++) {
			Do("tap RightArrow");
		}
		Assert.Equal(5, PlayerPrefs.GetInt("AnimalSelectionIndex"));
		Assert.False(Shown("RightArrow"));
	}

	[Fact]
	public void TheWolfIsChosenByTapOrClick() {
		Menu();
		Do("tap Wolf");
		Assert.Equal(AnimalTypes.Wolf, Manager.Instance.chosenAnimal);
		Assert.Equal("ARLevelSelect", Application.loadedLevelName);

		Menu(web: true);
		// Set to another animal first, so the assert below shows the click chose the wolf rather
		// than a value left over from the tap.
		Manager.Instance.chosenAnimal = AnimalTypes.Gorilla;
		Do("click Wolf");
		Assert.Equal(AnimalTypes.Wolf, Manager.Instance.chosenAnimal);
		Assert.Equal("ARLevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void EnoughGoldCoinsUnlockAnAnimalWhichCanThenBeChosen() {
		Menu();
		PlayerPrefs.SetInt("goldCoinsCount", 600);
		Do("tap Lion");
		Assert.Contains(GUI.draws, d => d.kind == "Box" && d.text.StartsWith("Are you sure") && d.text.EndsWith("the lion?"));
		Do("click No");
		Assert.False(Drawn("No"));
		// The lion and its lock open the same confirmation box; No closes it without buying, and
		// Yes spends 500 of the 600 coins, leaving 100.
		Do("tap GoldCoinLock500", "click Yes");
		Assert.Equal(1, PlayerPrefs.GetInt("PurchasedLion"));
		Assert.Equal(100, PlayerPrefs.GetInt("goldCoinsCount"));
		// The lock goes only after a frame, since Destroy takes effect at the end of the frame.
		Do("frames 1");
		Assert.Null(Find("GoldCoinLock500"));
		Do("tap Lion");
		Assert.Equal(AnimalTypes.Lion, Manager.Instance.chosenAnimal);
		Assert.Equal("ARLevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void ALockedAnimalStaysLockedWithTooFewCoins() {
		Menu(web: true);
		PlayerPrefs.SetInt("goldCoinsCount", 499);
		Do("click Lion");
		// 499 coins is one short of the 500 price, so the box asks for 1 more and the level stays
		// the menu.
		Assert.True(Drawn("You need 1 more gold coins. Visit the gold coin store?"));
		Assert.Equal("ARMenu", Application.loadedLevelName);
		Do("click No", "frames 1");
		Assert.Equal(0, PlayerPrefs.GetInt("PurchasedLion"));
		Assert.Equal(499, PlayerPrefs.GetInt("goldCoinsCount"));
		Assert.NotNull(Find("GoldCoinLock500"));
		Do("click Lion", "click Yes");
		// Yes in the short-of-coins box leads to the store, still without buying the lion.
		Assert.Equal("ARStore", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("PurchasedLion"));
	}

	/// <summary>Six rounds started, then back to the menu.</summary>
	static void SixRoundsThenMenu(bool web) {
		Menu(web);
		for (int i = 0; i < 6; i++) {
			// Each load of ARRoads1 with two frames counts one play in GamePlayCount, so six
			// rounds pass the five the request waits for.
			Application.LoadLevel("ARRoads1");
			Do("frames 2");
		}
		Application.LoadLevel("ARMenu");
		Do("frames 2");
	}

	[Fact]
	public void TheRatingRequestComesAfterFiveRoundsAndYesOkOpensTheStore() {
		Menu();
		Assert.DoesNotContain(GUI.draws, d => d.text.StartsWith("Do you like playing"));
		SixRoundsThenMenu(false);
		Assert.Contains(GUI.draws, d => d.kind == "Box" && d.text.StartsWith("Do you like playing"));
		Do("tap Wolf");
		// While the rating box is up, tapping the wolf does not leave the menu.
		Assert.Equal("ARMenu", Application.loadedLevelName);
		Do("click Yes", "click Ok");
		// Yes then Ok opens the store page logged with the app id and saves the answer, after
		// which Ok is no longer drawn.
		Assert.True(Logged("[open url] " + Manager.Instance.getAndroidAppId()));
		Assert.Equal("Yes", PlayerPrefs.GetString("DisplayedRatingRequest"));
		Assert.False(Drawn("Ok"));
	}

	[Fact]
	public void ARatingRequestAnsweredNoIsNotAskedAgain() {
		SixRoundsThenMenu(true);
		Do("click No");
		Application.LoadLevel("ARRoads1");
		Do("frames 2");
		Application.LoadLevel("ARMenu");
		Do("frames 2");
		Assert.DoesNotContain(GUI.draws, d => d.text.StartsWith("Do you like playing"));
		// The No answer holds through a seventh round and a menu reload, while GamePlayCount still
		// counts all 7 plays.
		Assert.Equal(7, PlayerPrefs.GetInt("GamePlayCount"));
	}

	[Fact]
	public void TheMenuShowsHighScoreAndCoinsAndItsLogosOpenCreditsAndStore() {
		Menu();
		Assert.True(Drawn("High Score: 0"));
		// With no coins yet, the coin count is drawn as a bare 0.
		Assert.True(Drawn("0"));
		Do("tap StoreLogo");
		Assert.Equal("ARStore", Application.loadedLevelName);

		Menu();
		Do("tap CreditsLogo");
		Assert.Equal("Credits", Application.loadedLevelName);

		Menu(web: true);
		Do("click Store");
		Assert.Equal("ARStore", Application.loadedLevelName);
	}

	[Fact]
	public void PlayGamesSignsInReportsTheHighScoreAndShowsTheLeaderboard() {
		Menu();
		Assert.True(Logged("[play games] Activate"));
		Assert.True(Logged("[social] Authenticate"));
		Assert.False(Logged("[social] ReportScore"));
		Assert.False(Logged("[social] ShowLeaderboardUI"));
		Do("tap GameCenterLogo");
		Assert.True(Logged("[social] ShowLeaderboardUI"));

		Social.localUser.authenticated = true;
		Application.LoadLevel("ARMenu");
		Do("frames 2");
		// Sign-in is tried on every menu start, but the score is reported only once
		// Social.localUser is authenticated, set here by hand before the reload.
		Assert.True(Logged("[social] ReportScore 0 to YOUR_LEADERBOARD_ID"));
	}
}
