/*
 * Build turns a level name into live objects: it prints the name, then one builder per level makes
 * them through a few helpers. Make gives a named, tagged, placed object; Solid and Body add
 * renderers, colliders, rigidbodies and sounds; Picture makes GUITextures; Clip makes named blank
 * audio. Objects from Prefab stay out of the running scene and reach the scripts only as fields,
 * such as the police, the bullet and each animal. A component fetched with GetComponent must
 * already have been added by an earlier helper call on that object.
 */
using UnityEngine;

/// <summary>
/// The scenes, built in code as the engine would load them: for each level the objects that its
/// scripts look up or are handed, by the names and tags the scripts use, with blank placeholders
/// for textures, sounds and fonts. Objects are made in the order their scripts' Awake needs them.
/// </summary>
public static class Scenes {

	/// <summary>Each animal's name in the scripts and its attack clip, which plays once each time it starts.</summary>
	static readonly string[,] animals = {
		{ "Lion", "clawsAttackCombo" }, { "Wolf", "wolf_attack" }, { "Stag", "stag_attack" }, { "Bear", "bear_attack" },
		{ "Crocodile", "crocodile_biteLow" }, { "Trex", "trex_Attack_Tail" }, { "Rabbit", "rabbit_death" }, { "Gorilla", "gorilla_attack" }
	};

	/// <summary>
	/// A name not matched below only prints its line and builds nothing; the road and forest levels
	/// share one layout.
	/// </summary>
	public static void Build(string level) {
		Engine.Print("[scene] " + level);
		switch (level) {
		case "ARMenu": Menu(); break;
		case "ARLevelSelect": LevelSelect(); break;
		case "ARLoading": Make("Loading").AddComponent<LoadLevel>(); break;
		case "Credits": Credits(); break;
		case "ARRoads1":
		case "ARForrest": Round(); break;
		}
	}

	static void Menu() {
		Make("Main Camera", "MainCamera").AddComponent<Camera>();
		Music music = Make("Music").AddComponent<Music>();
		music.gameObject.AddComponent<AudioSource>().clip = Clip("theme");
		// Solid gives each a Renderer and a Collider; the Renderer is what makes the engine's
		// frame send OnBecameVisible to the object's scripts once.
		foreach (string name in new[] { "LeftArrow", "RightArrow", "Wolf", "Lion", "Stag", "Bear", "Crocodile", "Trex", "Gorilla", "Rabbit",
			"GoldCoinLock500", "GoldCoinLock750", "GoldCoinLock1000", "GoldCoinLock2000", "GoldCoinLock3000", "GoldCoinLock6000", "GoldCoinLock8000" }) {
			Solid(Make(name));
		}
		// Not centred, so for example GoldCoinLogo at (0.05, 0.92) gets a pixelInset of (0, 0, 48,
		// 48), its corner at that screen fraction.
		Picture("GoldCoinLogo", 0.05f, 0.92f, 48, 48);
		Picture("CreditsLogo", 0.1f, 0.1f, 120, 60);
		Picture("GameCenterLogo", 0.9f, 0.9f, 80, 80);
		Picture("StoreLogo", 0.9f, 0.1f, 120, 60);
		Picture("AnimalRampageLogo", 0.5f, 0.88f, 400, 100);
		Make("GooglePlay").AddComponent<AnimalRampage.GooglePlayGUIManagerAnimalRampage>();
		LevelMasterScript master = Make("LevelMaster").AddComponent<LevelMasterScript>();
		master.menuSkin = new GUISkin();
		master.menuSkin2 = new GUISkin();
	}

	static void LevelSelect() {
		Make("Main Camera", "MainCamera").AddComponent<Camera>();
		Picture("HomeButton", 0, 0, 96, 96);
		Picture("Level1", 0.3f, 0.5f, 200, 200);
		Picture("Level2", 0.7f, 0.5f, 200, 200);
		Make("LevelSelect").AddComponent<LevelSelectMasterScript>().menuSkin = new GUISkin();
	}

	static void Credits() {
		Picture("HomeButton", 0, 0, 96, 96);
		Make("Credits").AddComponent<CreditCode>().menuSkin = new GUISkin();
	}

	static void Round() {
		// ARCoinGuiText gets ARGoldCoinText; the other two names get ARGuiText; all three get a
		// GUIText first.
		foreach (string name in new[] { "ARGuiText", "bonusGuiText", "ARCoinGuiText" }) {
			GameObject text = Make(name);
			text.AddComponent<GUIText>();
			if (name == "ARCoinGuiText") {
				text.AddComponent<ARGoldCoinText>();
			} else {
				text.AddComponent<ARGuiText>();
			}
		}
		Picture("pauseButton", 0.06f, 0.9f, 64, 64);
		// An x of -0.5 lies outside the 0 to 1 screen fractions the other pictures use.
		Picture("homeButton", -0.5f, 0.7f, 200, 60);
		Picture("playButton", -0.5f, 0.5f, 200, 60);
		Picture("redoButton", -0.5f, 0.3f, 200, 60);
		// Centred: a 160 by 160 picture gets a pixelInset of (-80, -80, 160, 160), so its rect's
		// centre sits at the fraction (0.15, 0.25), the point the joystick measures its offset
		// from.
		Picture("JoystickCircle", 0.15f, 0.25f, 160, 160, true).gameObject.AddComponent<JoystickCircle>();
		Picture("ARJoysticCircleForWeb", 0.15f, 0.25f, 160, 160, true).gameObject.AddComponent<JoystickCircleForWeb>();
		Make("PlayerSpawn", "PlayerSpawn");
		Make("policeSpawn1", "policeSpawn1", new Vector3(0, 0, 60));
		Make("policeSpawn2", "policeSpawn2", new Vector3(0, 0, -40));

		MasterScript master = Make("MasterScript").AddComponent<MasterScript>();
		master.gameObject.AddComponent<AudioSource>();
		master.MenuSkin = new GUISkin();
		master.goldGuiCoinTexture = new Texture2D(256, 256) { name = "goldCoin" };
		master.manHitSound = Clip("manHit");
		master.manHit2Sound = Clip("manHit2");
		master.femaleHitSound = Clip("femaleHit");
		// Made through Prefab, so the police object is handed to MasterScript but is not part of
		// the running scene.
		master.police = Body(Prefab("ARPolice", "Police2"), true);
		master.police.AddComponent<police>().runAnimation = "run";
		// GetComponent returns the police component added on the line above.
		master.police.GetComponent<police>().walkSpeed = 5;
		master.police.AddComponent<objectHit>();
		// Rows map to fields by index, so the table's order matters: row 6 is Rabbit, so
		// players[6] goes to master.rabbit.
		GameObject[] players = new GameObject[animals.GetLength(0)];
		for (int i = 0; i < players.Length; i++) {
			players[i] = Animal(animals[i, 0], animals[i, 1]);
		}
		master.lion = players[0];
		master.wolf = players[1];
		master.stag = players[2];
		master.bear = players[3];
		master.crocodile = players[4];
		master.trex = players[5];
		master.rabbit = players[6];
		master.gorilla = players[7];

		GameObject camera = Make("Main Camera", "MainCamera", new Vector3(0, 3, -5));
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollow>();
		// A child of the camera, placed at the camera's own position (0, 3, -5).
		GameObject sphere = Make("CameraSphere", "Untagged", camera.transform.position, camera);
		sphere.AddComponent<Collider>();
		sphere.AddComponent<CameraSphere>();

		Solid(Make("ARGoldCoin", "GoldCoin", new Vector3(-3, 0, 5))).AddComponent<Rigidbody>();
		Body(Make("Crate", "Crate", new Vector3(0, 0, 8)), false).AddComponent<objectHit>();
		GameObject copCar = Body(Make("CopCar", "CopCar", new Vector3(6, 0, 10)), false);
		autoHit burning = copCar.AddComponent<autoHit>();
		burning.burnSound = Clip("burn");
		// The fire is a child of the cop car and is switched off at once, so frames skip it until
		// something activates it.
		burning.particleFire = Make("Fire", "Untagged", copCar.transform.position, copCar);
		burning.particleFire.SetActive(false);
		// Body must run before GetComponent<AudioSource> below, which would otherwise find no
		// source; the "crash" clip Body sets is then replaced by "scream".
		runAway worker = Body(Make("Worker", "HumanWorker", new Vector3(-8, 0, 20)), true).AddComponent<runAway>();
		worker.runAnimation = "run";
		worker.idleAnimation = "idle";
		worker.walkSpeed = 4;
		worker.GetComponent<AudioSource>().clip = Clip("scream");
		fastRunAway runner = Body(Make("Runner", "FastRunner", new Vector3(8, 0, 24)), true).AddComponent<fastRunAway>();
		runner.runAnimation = "run";
		runner.idleAnimation = "idle";
		runner.walkSpeed = 6;
		runner.GetComponent<AudioSource>().clip = Clip("scream");
		GameObject crouching = Body(Make("PoliceCrouch", "PoliceCrouch", new Vector3(-6, 0, 14)), true);
		crouching.AddComponent<crouchShoot>().standAnimation = "idle";
		crouching.AddComponent<objectHit>();

		GameObject bullet = Prefab("Bullet", "Bullet");
		// The bullet is a prefab with a kinematic Rigidbody; the gun only holds a reference to it.
		Solid(bullet).AddComponent<Rigidbody>().isKinematic = true;
		bullet.AddComponent<Bullet>();
		// Placed 1.5 above PoliceCrouch at (-6, 0, 14).
		Gun gun = Make("Gun", "Untagged", new Vector3(-6, 1.5f, 14)).AddComponent<Gun>();
		gun.gameObject.AddComponent<AudioSource>();
		gun.Bullet = bullet;
		gun.EnemyHitSound = Clip("gunshot");
		gun.shootDistance = 25;
		gun.canShootFaster = 1;
		gun.shootWaitSeconds = 3;

		DistanceVisible houses = Make("Houses", "Untagged", new Vector3(0, 0, 45)).AddComponent<DistanceVisible>();
		houses.visibleDistance = 30;
		foreach (string name in new[] { "House1", "House2" }) {
			Vector3 place = name == "House1" ? new Vector3(0, 0, 45) : new Vector3(4, 0, 48);
			ChildEnableDisable child = Solid(Make(name, "Untagged", place, houses.gameObject)).AddComponent<ChildEnableDisable>();
			// Only the first house's script is kept: on House1 the field is null and takes it, and
			// on House2 the ?? keeps House1's.
			houses.childScriptEnableDisable = houses.childScriptEnableDisable ?? child;
		}
		Make("SerenityWater", "SerenityWater", new Vector3(25, 0, 0)).AddComponent<Collider>();
		Make("Ground", "Untagged", new Vector3(0, -2, 0)).AddComponent<Collider>();
		Make("Wall", "Untagged", new Vector3(0, 0, -20)).AddComponent<Collider>();
	}

	/// <summary>A playable animal's prefab "AR" + name, with its PlayerSphere and its dead body.</summary>
	static GameObject Animal(string name, string attackClip) {
		// The dead body is made first and is also tagged Player; its transform becomes the
		// control's replacement.
		GameObject dead = Prefab("AR" + name + "Dead", "Player");
		dead.AddComponent<Rigidbody>();
		// Body adds the Rigidbody and Animation that the next two lines fetch, so it must come
		// first.
		GameObject animal = Body(Prefab("AR" + name, "Player"), true);
		animal.GetComponent<Rigidbody>().mass = 5;
		// The engine's Animation indexer makes the clip's state on first use, so the attack clip
		// needs no loading beforehand.
		animal.GetComponent<Animation>()[attackClip].wrapMode = WrapMode.Once;
		NewControlScript control = animal.AddComponent<NewControlScript>();
		control.replacement = dead.transform;
		control.forwardSpeed = 100;
		control.power = 1000;
		control.radius = 5;
		control.upModifier = 2;
		control.EnemyHitSound = Clip("roar");
		control.runFastSound = Clip("run");
		control.walkSound = Clip("walk");
		control.coinPickupSound = Clip("coin");
		Make("PlayerSphere", "Untagged", new Vector3(0, 1, 0), animal).AddComponent<SphereColider>();
		return animal;
	}

	/// <summary>
	/// With no arguments the object is "Untagged", at the origin and without a parent.
	/// </summary>
	static GameObject Make(string name, string tag = "Untagged", Vector3 position = default(Vector3), GameObject parent = null) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = position;
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	/// <summary>Something seen and hit by rays.</summary>
	static GameObject Solid(GameObject go) {
		go.AddComponent<Renderer>();
		go.AddComponent<Collider>();
		return go;
	}

	static GameObject Prefab(string name, string tag) {
		// Engine.Prefab marks the object as a prefab; only its tag is set here.
		GameObject prefab = Engine.Prefab(name);
		prefab.tag = tag;
		return prefab;
	}

	/// <summary>A solid thing with a body, a sound and, when it moves by itself, an animation.</summary>
	static GameObject Body(GameObject go, bool animated) {
		Solid(go).AddComponent<Rigidbody>();
		// Every body starts with the "crash" clip, which callers may overwrite.
		go.AddComponent<AudioSource>().clip = Clip("crash");
		if (animated) {
			go.AddComponent<Animation>();
		}
		return go;
	}

	/// <summary>A GUITexture at a screen fraction; centred on it when the scripts don't centre it.</summary>
	static GUITexture Picture(string name, float x, float y, float width, float height, bool centred = false) {
		GUITexture picture = Make(name, "Untagged", new Vector3(x, y, 0)).AddComponent<GUITexture>();
		// When centred the inset is shifted by half the size, e.g. 160 wide gives x -80; otherwise
		// it starts at 0.
		picture.pixelInset = new Rect(centred ? -width / 2 : 0, centred ? -height / 2 : 0, width, height);
		return picture;
	}

	/// <summary>
	/// A blank clip that carries only its name, which the sound log prints.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }
}
