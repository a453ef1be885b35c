/*
 * Drives the credits, level select and loading scenes with scripted input and checks where each
 * ends up. Each case starts from Menu(), then Do runs taps, clicks and frame waits in order, and
 * the asserts read Application.loadedLevelName and Manager.Instance.levelToLoad.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Credits, level select and loading.</summary>
public class ScreenTests {

	[Fact]
	public void CreditsDrawTheLinesAndGoHomeByTapOrBack() {
		Menu();
		Do("tap CreditsLogo", "frames 1");
		Assert.Equal("Credits", Application.loadedLevelName);
		Assert.True(Drawn("Testing: Jamie Rivera"));
		// Without web: true no Back label is drawn, so this pass leaves by HomeButton; the web
		// pass below clicks Back.
		Assert.False(Drawn("Back"));
		Do("tap HomeButton");
		Assert.Equal("ARMenu", Application.loadedLevelName);

		Menu(web: true);
		Application.LoadLevel("Credits");
		Do("frames 2", "click Back");
		Assert.Equal("ARMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectSetsTheLevelAndLoadsLoadingOrGoesHome() {
		Menu();
		// Presetting Mountains makes the City assert prove that tapping Level1 overwrote it.
		Manager.Instance.levelToLoad = Level.Mountains;
		Do("tap Wolf", "frames 1", "tap Level1");
		Assert.Equal(Level.City, Manager.Instance.levelToLoad);
		Assert.Equal("ARLoading", Application.loadedLevelName);

		Menu();
		Do("tap Wolf", "frames 1", "click Mountains");
		Assert.Equal(Level.Mountains, Manager.Instance.levelToLoad);
		Assert.Equal("ARLoading", Application.loadedLevelName);

		Menu();
		Do("tap Wolf", "frames 1", "tap HomeButton");
		Assert.Equal("ARMenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(Level.City, "ARRoads1")]
	[InlineData(Level.Mountains, "ARForrest")]
	public void LoadingLoadsTheChosenLevel(Level level, string scene) {
		Menu();
		Manager.Instance.levelToLoad = level;
		Application.LoadLevel("ARLoading");
		// Two frames let ARLoading move on to the chosen level's scene; for example, Mountains
		// ends in ARForrest.
		Do("frames 2");
		Assert.Equal(scene, Application.loadedLevelName);
	}
}
