using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoadingTests {

	[Theory]
	[InlineData(Level.City, "ARRoads1")]
	[InlineData(Level.Mountains, "ARForrest")]
	public void LoadingLoadsTheChosenLevel(Level level, string scene) {
		Host.Start(false, null);
		Manager.Instance.levelToLoad = level;
		Application.LoadLevel("ARLoading");
		Host.Run("frames 2");
		Assert.Equal(scene, Application.loadedLevelName);
	}
}
