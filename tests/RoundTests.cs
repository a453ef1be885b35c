/*
 * Plays rounds through Play.Round, which reaches a city round with the wolf through the menu and
 * level select, then drives them with host commands: hold and release for the joystick, hit for a
 * collision whose number decides how hard it counts, place to move an object, send for
 * SendMessage, enter for a trigger, and frames to advance time. Assertions read objects by name,
 * MasterScript's score, health and state, PlayerPrefs, GUIText messages and Engine.log. Several
 * tests repeat with web: true, where keys and GUI buttons stand in for touch.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>A round and the rules that scoring, burning, dying and pausing rest on.</summary>
public class RoundTests {

	/// <summary>
	/// Throws if either object is missing, since Find then returns null.
	/// </summary>
	static float Distance(string a, string b) { return Vector3.Distance(Find(a).transform.position, Find(b).transform.position); }

	static bool Playing(string name, string clip) { return Find(name).GetComponent<Animation>().IsPlaying(clip); }

	/// <summary>
	/// GetField with these flags finds only private fields declared on the script's own type, not
	/// those of a base class, and the cast needs an int field.
	/// </summary>
	static int Private(object script, string field) {
		return (int)script.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(script);
	}

	[Fact]
	public void ARoundStartsWithTheAnimalAPolicemanTheHudAndTheSpeciesCamera() {
		Round();
		Assert.Equal(Find("PlayerSpawn").transform.position, Wolf.transform.position);
		Assert.True(Distance("ARPolice(Clone)", "policeSpawn1") < 1);
		Assert.Equal(100, Master.getHealthPoints());
		Assert.Equal("0", Master.screenScore);
		// The round just started is the first play counted.
		Assert.Equal(1, PlayerPrefs.GetInt("GamePlayCount"));
		SmoothFollow follow = Find("Main Camera").GetComponent<SmoothFollow>();
		Assert.Equal(4.5f, follow.distance);
		Assert.Equal(3f, follow.height);
		// The follow distance of 4.5 and height of 3 show up as the z and y of the camera's
		// starting place.
		Assert.Equal(new Vector3(0, 3, -4.5f), Find("Main Camera").transform.position);
	}

	[Fact]
	public void TheJoystickDrivesAndTurnsTheAnimalAndItJumpsAndAttacks() {
		Round();
		Assert.Null(Find("ARJoysticCircleForWeb"));
		// A held joystick point drives the wolf forward past z = 2 within 40 frames, and a hold at
		// another point turns it to a heading of 10 to 90 degrees.
		Do("hold 144 235", "frames 40");
		Assert.True(Wolf.transform.position.z > 2);
		Assert.True(Playing("ARWolf(Clone)", "wolf_run"));
		Do("release", "hold 214 160", "frames 10");
		Assert.InRange(Wolf.transform.eulerAngles.y, 10, 90);
		Do("release", "frames 100");
		Assert.True(Playing("ARWolf(Clone)", "wolf_idle"));
		// The attack animation starts and ends on these messages, not on a timer, so it is still
		// playing 100 frames later.
		Do("send ARWolf(Clone) playAnimationAttackStart", "frames 100");
		Assert.True(Playing("ARWolf(Clone)", "wolf_attack"));
		Do("send ARWolf(Clone) playAnimationAttackEnd", "frames 100");
		Assert.True(Playing("ARWolf(Clone)", "wolf_idle"));

		Round(web: true);
		Assert.Null(Find("JoystickCircle"));
		Do("hold 144 235", "frames 40");
		Assert.True(Wolf.transform.position.z > 2);
		Do("key space", "frames 2");
		// A space press lifts the wolf off the ground within two frames.
		Assert.True(Wolf.transform.position.y > 0);
		Assert.True(Playing("ARWolf(Clone)", "wolf_jump"));
	}

	[Fact]
	public void AFastHitScoresAProp() {
		Round();
		Do("hit ARWolf(Clone) Crate 10");
		Assert.Equal("Crate +2", Message);
		Assert.Equal(2, Master.score);
		Assert.Equal("2", Master.screenScore);
	}

	[Fact]
	public void ASlowHitScoresNothingAndAPropScoresOnce() {
		Round();
		// At 8 the crate is too slow to score; the first 9 scores 2 and the second adds nothing,
		// since a prop scores only once.
		Do("hit ARWolf(Clone) Crate 8");
		Assert.Equal("Hit Harder for Points!", Message);
		Assert.Equal(0, Master.score);
		Do("hit ARWolf(Clone) Crate 9", "hit ARWolf(Clone) Crate 9");
		Assert.Equal(2, Master.score);
	}

	[Fact]
	public void AFastHitScoresAVehicleAndOnceThrownItsNextCollisionSetsItBurning() {
		Round();
		Do("hit ARWolf(Clone) CopCar 5");
		Assert.Equal("Hit Harder for Points!", Message);
		// At 5 the car is too slow to score and at 6 it scores 50.
		Do("hit ARWolf(Clone) CopCar 6");
		Assert.Equal("Cop Car +50", Message);
		Do("hit CopCar Ground");
		Assert.Null(Find("Fire"));
		// Lifted to y = 8 by place, the car burns on a ground hit, while the earlier low ground
		// hit did not burn it. The second landing adds nothing: 50 + 100 = 150 and a PyroCount of
		// 1.
		Do("place CopCar 6 8 10", "hit CopCar Ground", "hit CopCar Ground");
		Assert.Equal("Fire Bonus +100", Find("bonusGuiText").GetComponent<GUIText>().text);
		Assert.NotNull(Find("Fire"));
		Assert.Equal(150, Master.score);
		Assert.Equal(1, PlayerPrefs.GetInt("PyroCount"));
		Assert.Equal(0, PlayerPrefs.GetInt("PyroAchievement"));
	}

	[Fact]
	public void TheTwentiethBurnSavesAndReportsThePyroAchievement() {
		Round();
		// 19 plus this burn makes 20, the count at which the achievement is saved as 1 and
		// reported at 100.
		PlayerPrefs.SetInt("PyroCount", 19);
		Do("hit ARWolf(Clone) CopCar 6", "place CopCar 6 8 10", "hit CopCar Ground");
		Assert.Equal(20, PlayerPrefs.GetInt("PyroCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("PyroAchievement"));
		Assert.True(Logged("[social] ReportProgress YOUR_ACHIEVEMENT_ID 100"));
	}

	[Fact]
	public void PeopleAndPoliceScoreAndAStandingPolicemanIsReplaced() {
		Round();
		Do("hit ARWolf(Clone) Worker");
		Assert.Equal("Worker +150", Message);
		Assert.True(Playing("ARWolf(Clone)", "wolf_attack"));
		Assert.True(Logged("[sound] ARWolf(Clone) plays once roar"));
		Do("hit ARWolf(Clone) ARPolice(Clone) 10");
		Assert.Equal("SWAT MEMBER! +100", Message);
		// After the standing policeman is hit, two ARPolice(Clone) exist, one at policeSpawn1, and
		// hitting the crouching one keeps the count at 2; the total is 150 + 100 + 80 = 330.
		Assert.Equal(2, Count("ARPolice(Clone)"));
		Assert.Contains(Engine.Scene(), go => go.name == "ARPolice(Clone)" && go.transform.position.Equals(Find("policeSpawn1").transform.position));
		Do("hit ARWolf(Clone) PoliceCrouch 10");
		Assert.Equal("SWAT MEMBER! +80", Message);
		Assert.Equal(2, Count("ARPolice(Clone)"));
		Assert.Equal(330, Master.score);
	}

	[Fact]
	public void ASweeperScoresOnceAndMorePoliceMakeTheGunFireFaster() {
		Round();
		Gun gun = Find("Gun").GetComponent<Gun>();
		Do("frames 150");
		Assert.Equal(3f, gun.waitSeconds);
		// A sweeper made here only needs the HumanSweeper tag and a Rigidbody to score 150.
		GameObject sweeper = new GameObject("Sweeper") { tag = "HumanSweeper" };
		sweeper.AddComponent<Rigidbody>();
		Do("hit ARWolf(Clone) Sweeper");
		Assert.Equal(150, Master.score);
		Do("hit ARWolf(Clone) ARPolice(Clone) 10", "frames 150");
		Assert.Equal(2, Master.getPoliceCount());
		// Once the police count reaches 2, the gun's wait halves from 3 seconds to 1.5.
		Assert.Equal(1.5f, gun.waitSeconds);
	}

	[Fact]
	public void GoldCoinsDroppedOrFoundAreAddedSavedAndShown() {
		Round();
		// The seed fixes the random draws, so the crate's drop is known in advance: a coin tagged
		// GoldCoin25.
		UnityEngine.Random.InitState(146);
		Do("hit ARWolf(Clone) Crate 10");
		Assert.Equal("GoldCoin25", Find("ARGoldCoin(Clone)").tag);
		Do("hit ARWolf(Clone) ARGoldCoin(Clone)");
		Assert.Equal(50, PlayerPrefs.GetInt("goldCoinsCount"));
		Assert.Equal("50 Gold Coins", Message);
		UnityEngine.Random.InitState(14);
		Do("hit ARWolf(Clone) CopCar 6", "hit ARWolf(Clone) ARGoldCoin(Clone)", "hit ARWolf(Clone) ARGoldCoin");
		// The car's coin and the coin already in the scene bring the saved count from 50 to 65,
		// and both coins are removed once picked up.
		Assert.Equal(65, PlayerPrefs.GetInt("goldCoinsCount"));
		Assert.True(Drawn("65"));
		Assert.Null(Find("ARGoldCoin(Clone)"));
		Assert.Null(Find("ARGoldCoin"));
	}

	/// <summary>Waits for the gun's next bullet and lands it on the animal.</summary>
	static void Shoot() {
		// Polls in steps of 10 frames until a bullet exists, then lands it on the wolf; Do fails
		// the test on any logged exception.
		while (Count("Bullet(Clone)") == 0) {
			Do("frames 10");
		}
		Do("hit Bullet(Clone) ARWolf(Clone)");
	}

	[Fact]
	public void BulletsTakeHealthAndAtZeroTheAnimalDiesOnceAndTryAgainIsOffered() {
		Round();
		Do("frames 1");
		Transform bullet = Find("Bullet(Clone)").transform;
		Vector3 start = bullet.position;
		Do("frames 1");
		// A bullet moves 0.4 units in a frame.
		Assert.Equal(0.4f, Vector3.Distance(start, bullet.position), 3);
		Do("frames 140");
		// Assert.True with == is used because the Object operator treats a destroyed object as
		// null, while Assert.Null checks only the reference. The bullet is gone between 141 and
		// 151 frames.
		Assert.True(bullet != null);
		Do("frames 10");
		Assert.True(bullet == null);
		Shoot();
		Shoot();
		// Two bullets from 100 health leave 50, so each takes 25, and a bullet that hits is
		// removed.
		Assert.Equal(50, Master.getHealthPoints());
		Assert.Equal(0, Count("Bullet(Clone)"));
		Shoot();
		Do("hit ARWolf(Clone) ARPolice(Clone) 10");
		// Two bullets land in the same frame on the last 25 health, yet only one dead body
		// appears.
		while (Count("Bullet(Clone)") < 2) {
			Do("frames 10");
		}
		foreach (GameObject shot in Engine.Scene().Where(go => go.name == "Bullet(Clone)")) {
			Engine.Collide(shot, Wolf);
		}
		Do("frames 5");
		Assert.Null(Wolf);
		Assert.Equal(1, Count("ARWolfDead(Clone)"));
		Assert.True(Find("ARWolfDead(Clone)").transform.position.y > 0);
		// State 4 comes with the camera turned to face the dead body, which lies above the ground.
		Assert.Equal(4, Master.getState());
		Transform camera = Find("Main Camera").transform;
		Assert.True(Vector3.Distance(camera.forward, (Find("ARWolfDead(Clone)").transform.position - camera.position).normalized) < 0.01f);
		Do("tap redoButton");
		Assert.Equal("ARLoading", Application.loadedLevelName);

		Round(web: true);
		// Four bullets of 25 use up all 100 health in the web round.
		for (int i = 0; i < 4; i++) {
			Shoot();
		}
		Do("frames 1");
		Assert.True(Drawn("Menu"));
		Do("click Try Again");
		Assert.Equal("ARLoading", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeAndSavesABetterHighScoreThenResumeOrLeave() {
		Round();
		Do("hit ARWolf(Clone) Crate 10", "tap pauseButton");
		Assert.Equal(0, Time.timeScale);
		// Pausing saves a score of 2 because it beats the stored 0; in the web round a stored 5
		// stays.
		Assert.Equal(2, PlayerPrefs.GetInt("HighScore"));
		Do("tap playButton");
		Assert.Equal(1, Time.timeScale);
		Do("tap pauseButton", "tap homeButton");
		// Leaving from the pause menu puts timeScale back to 1, so the menu does not start frozen.
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("ARMenu", Application.loadedLevelName);

		Round(web: true);
		PlayerPrefs.SetInt("HighScore", 5);
		Do("hit ARWolf(Clone) Crate 10", "click ||");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
		Do("click Resume");
		Assert.Equal(1, Time.timeScale);
		Do("click ||", "click Menu");
		Assert.Equal("ARMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PeopleFleeWithin30UnitsAndIdleFartherOff() {
		Round();
		float worker = Distance("Worker", "ARWolf(Clone)");
		float runner = Distance("Runner", "ARWolf(Clone)");
		Do("frames 20");
		// Both people move away from the wolf within 20 frames, and the worker's sound plays while
		// it runs.
		Assert.True(Distance("Worker", "ARWolf(Clone)") > worker);
		Assert.True(Distance("Runner", "ARWolf(Clone)") > runner);
		Assert.True(Playing("Worker", "run") && Playing("Runner", "run"));
		Assert.True(Find("Worker").GetComponent<AudioSource>().isPlaying);
		// At 40 units, beyond the 30 at which people flee, both go idle.
		Do("place Worker -40 0 0", "place Runner 40 0 0", "frames 2");
		Assert.True(Playing("Worker", "idle") && Playing("Runner", "idle"));
	}

	[Fact]
	public void PoliceRunAtTheAnimalCrouchNearItAndTurnToFaceIt() {
		Round();
		float far = Distance("ARPolice(Clone)", "ARWolf(Clone)");
		Do("frames 20");
		Assert.True(Distance("ARPolice(Clone)", "ARWolf(Clone)") < far);
		Assert.True(Playing("ARPolice(Clone)", "run"));
		Do("place ARPolice(Clone) 0 0 10", "frames 1");
		// At z = 10 the policeman crouches and fires, and the crouching body turns within a frame
		// to face the moved wolf.
		Assert.True(Playing("ARPolice(Clone)", "Crouch with auto fire"));
		Do("place ARWolf(Clone) 20 0 14", "frames 1");
		Transform crouching = Find("PoliceCrouch").transform;
		Assert.True(Vector3.Distance(crouching.forward, (Wolf.transform.position - crouching.position).normalized) < 0.01f);
	}

	[Fact]
	public void TheCameraPullsItsNearPlaneInWhileSceneryIsInTheWayAndEasesItBack() {
		Round();
		Transform camera = Find("Main Camera").transform;
		Find("Wall").transform.position = camera.position + camera.forward * 2;
		Do("frames 10");
		// A wall 2 units ahead pulls the near plane to 3.2–3.3 within 10 frames, and with the wall
		// gone it eases back to about 0.01 over 100 frames.
		Assert.InRange(Camera.main.nearClipPlane, 3.2f, 3.3f);
		Find("Wall").transform.position = new Vector3(0, 0, -20);
		Do("frames 100");
		Assert.InRange(Camera.main.nearClipPlane, 0.01f, 0.011f);

		SmoothFollow follow = camera.GetComponent<SmoothFollow>();
		Engine.Trigger(Find("Wall"), Find("CameraSphere"), true);
		// Each trigger entry or exit between the wall and the camera sphere adds one to the
		// private zoomIn or zoomOut count.
		Assert.Equal(1, Private(follow, "zoomIn"));
		Engine.Trigger(Find("Wall"), Find("CameraSphere"), false);
		Assert.Equal(1, Private(follow, "zoomOut"));
		Do("place ARWolf(Clone) 0 10 0", "frames 1");
		// With the wolf raised to y = 10 the camera climbs only a little in one frame, to between
		// 3.1 and 4, so it eases toward the wolf rather than jumping.
		Assert.InRange(camera.position.y, 3.1f, 4f);
	}

	[Fact]
	public void AGroupShowsItsChildrenNearTheAnimalAndTheSceneSwitchesObjects() {
		Round();
		// Engine.Scene() is used because Find searches only Engine.Active(), which would miss the
		// inactive house.
		GameObject house = Engine.Scene().First(go => go.name == "House1");
		Assert.False(house.activeSelf);
		Do("send House1 DoEnable");
		Assert.True(house.activeSelf);
		Do("send House1 DoDisable");
		Assert.False(house.activeSelf);
		// With the wolf at z = 20 the house shows within 60 frames, and at z = -20 it hides again.
		Do("place ARWolf(Clone) 0 0 20", "frames 60");
		Assert.True(house.activeSelf);
		Do("place ARWolf(Clone) 0 0 -20", "frames 60");
		Assert.False(house.activeSelf);
	}

	[Fact]
	public void SerenityWaterSavesTheAchievement() {
		Round();
		Do("enter ARWolf(Clone) SerenityWater");
		Assert.Equal(1, PlayerPrefs.GetInt("SerenityAchievement"));
	}

	[Fact]
	public void HudMessagesShowAtFullOpacityFadeAndScaleWithTheScreen() {
		Menu();
		Do("tap Wolf", "frames 1", "tap Level1");
		// The width is set before the level's first frames, so the HUD sizes its text from 1920
		// and uses font size 90.
		Screen.width = 1920;
		Do("frames 2", "hit ARWolf(Clone) Crate 10");
		GUIText message = Find("ARGuiText").GetComponent<GUIText>();
		Assert.Equal(90, message.fontSize);
		Assert.True(message.material.color.a > 0.99f);
		Do("frames 100");
		// After 100 frames the message has faded only to an alpha of 0.96–0.98.
		Assert.InRange(message.material.color.a, 0.96f, 0.98f);
		Do("send ARCoinGuiText showText 12 coins");
		Assert.Equal("12 coins", Find("ARCoinGuiText").GetComponent<GUIText>().text);
		Assert.Equal(90, Find("ARCoinGuiText").GetComponent<GUIText>().fontSize);
	}

	[Fact]
	public void MusicPlaysAndThePlayerSphereLogsWhatItTouches() {
		Menu();
		Assert.True(Logged("[sound] Music plays theme"));
		Round();
		Do("hit PlayerSphere Crate");
		// The player sphere logs each object it collides with by name.
		Assert.True(Logged("Sphere collision with: Crate"));
	}
}
